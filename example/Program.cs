// The start: the host's part, then a level played.
using Celeste;
using Celeste.Mod;
using Celeste.Mod.exampleMod.Entities;
using Celeste.Mod.norvaRel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

norvaRelModule module = new();
module.LoadSettings();
module.Load();
Level level = new();
level.Begin();
EntityData data = new() { Width = 16, Height = 8 };
Player player = new(Vector2.Zero);
SuperModeTrigger superModeTrigger = new(data, Vector2.Zero);
SampleTrigger sampleTrigger = new(data, Vector2.Zero);
SampleEntity sampleEntity = new(data, Vector2.Zero);
level.Add(player);
level.Add(superModeTrigger);
level.Add(sampleTrigger);
level.Add(sampleEntity);
level.Add(new SampleSolid(data, Vector2.Zero));
level.Add(new SampleActor(data, Vector2.Zero));

void Play(string step, int frames = 1) {
    for (int frame = 0; frame < frames; frame++) {
        level.Update();
        // Presses last one frame: Played is static and read by every binding, so it is cleared
        // after each update.
        ButtonBinding.Played.Clear();
    }
    Console.WriteLine($"{step}: state {player.StateMachine.State}, dashes {player.Dashes}, speed {player.Speed}, super {norvaRelModule.startedSuperDash}, entities {level.Entities.Count}");
}

ButtonBinding.Played.Add(Keys.F);
Play("F, mode off");
superModeTrigger.OnEnter(player);
ButtonBinding.Played.Add(Keys.F);
Play("SuperModeTrigger, F");
// 20 frames cover the stub dash, which ends after 10 updates, or after 20 with the SuperDashing
// assist.
Play("20 frames", 20);
sampleTrigger.OnEnter(player);
Play("SampleTrigger entered");
sampleTrigger.OnLeave(player);
Play("SampleTrigger left");
((PlayerCollider)sampleEntity.Components[1]).OnCollide(player);
Play("SampleEntity touched");
// At 60 updates a second, 120 frames make two seconds.
Play("2 seconds (confetti)", 120);
module.Unload();
