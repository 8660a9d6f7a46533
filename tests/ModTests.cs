/*
 * Tests the mod with xUnit through the stubs; xUnit builds a new instance per test, so each test
 * gets its own module, level and player, and Dispose unloads the module after it. Frame plays one
 * game frame with an optional key press and returns the player's state, and Dash counts frames
 * until the player leaves the dash state; triggers and entities are driven by calling their
 * handlers directly.
 */
using Celeste;
using Celeste.Mod;
using Celeste.Mod.exampleMod.Entities;
using Celeste.Mod.norvaRel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monocle;
using Xunit;

// One class, since the hooks are static.
public class ModTests : IDisposable {
    private readonly norvaRelModule module = new();
    private readonly Level level = new();
    private readonly Player player = new(Vector2.Zero);

    public ModTests() {
        // startedSuperDash is static and outlives each instance, so it is reset before loading.
        norvaRelModule.startedSuperDash = false;
        module.LoadSettings();
        module.Load();
        level.Begin();
        level.Add(player);
    }

    public void Dispose() => module.Unload();

    /// <summary>
    /// Keys.None is added when no key is given; clearing after the update limits a press to one
    /// frame.
    /// </summary>
    private int Frame(Keys key = Keys.None) {
        ButtonBinding.Played.Add(key);
        level.Update();
        ButtonBinding.Played.Clear();
        return player.StateMachine.State;
    }

    private (int frames, float speed) Dash() {
        int frames = 0;
        // With the stub dash unhooked, 10 dash frames count as 9: the frame back to normal is not
        // counted.
        while (Frame() == Player.StDash) {
            frames++;
        }
        return (frames, player.Speed.X);
    }

    private static EntityData Data(string key = "", bool value = false) => new() { Position = Vector2.One, Width = 16, Height = 8, Values = { [key] = value } };

    [Fact]
    public void SuperBindNeedsSuperModeAPressAndADash() {
        player.StateMachine.State = Player.StDash;
        var plain = Dash();
        Assert.Equal(Player.StNormal, Frame(Keys.F));
        level.Session.SetFlag("SuperMode");
        ButtonBinding.Played.Add(Buttons.A);
        Assert.Equal(Player.StNormal, Frame());
        Assert.Equal(Player.StDash, Frame(Keys.F));
        var super = Dash();
        Assert.True(super.frames > plain.frames && super.speed > plain.speed);
        Assert.False(norvaRelModule.startedSuperDash);
        new Level().Begin();
        norvaRelModule.Settings.SuperMode = true;
        // The earlier F dash is expected to have used the only dash, so none starts until Dashes
        // is refilled.
        Assert.Equal(Player.StNormal, Frame(Keys.F));
        player.Dashes = 1;
        Assert.Equal(Player.StDash, Frame(Keys.F));
    }

    [Fact]
    public void UnloadTakesOffEveryHook() {
        player.StateMachine.State = Player.StDash;
        var plain = Dash();
        module.Unload();
        new Level().Begin();
        Assert.Same(level.Session, norvaRelModule.session);
        norvaRelModule.Settings.SuperMode = norvaRelModule.startedSuperDash = true;
        Assert.Equal(Player.StNormal, Frame(Keys.F));
        player.StateMachine.State = Player.StDash;
        Assert.Equal(plain, Dash());
        Assert.True(norvaRelModule.startedSuperDash);
        module.Load();
    }

    [Fact]
    public void SuperModeTriggerSetsTheFlagAndRevertsOnlyWhenAsked() {
        // The session carries over between cases: default data sets and keeps the flag, enable
        // false must clear it on entry, and revertOnExit true must clear it on leaving.
        foreach ((EntityData data, bool entered, bool left) in new[] { (Data(), true, true), (Data("enable"), false, false), (Data("revertOnExit", true), true, false) }) {
            SuperModeTrigger trigger = new(data, Vector2.Zero);
            level.Add(trigger);
            trigger.OnEnter(player);
            Assert.Equal(entered, level.Session.GetFlag("SuperMode"));
            trigger.OnLeave(player);
            Assert.Equal(left, level.Session.GetFlag("SuperMode"));
        }
    }

    [Fact]
    public void SampleTriggerHalvesTheSpeedThenAddsItBackOnce() {
        SampleTrigger trigger = new(Data(), Vector2.Zero);
        level.Add(trigger);
        player.Speed = new(200f, 0f);
        trigger.OnEnter(player);
        Assert.Equal(new Vector2(100f, 0f), player.Speed);
        // The setter runs DashBegin at once, but Speed changes only on an update, so it stays 100.
        player.StateMachine.State = Player.StDash;
        trigger.OnLeave(player);
        // Expected: 100 plus the original 200 gives 300, the dash ends, and the trigger removes
        // itself, leaving the player alone.
        Assert.Equal((new Vector2(300f, 0f), Player.StNormal, 1), (player.Speed, player.StateMachine.State, level.Entities.Count));
    }

    [Fact]
    public void SampleEntitySetsTheSpeedOnTouchAndAddsConfettiEverySecond() {
        SampleEntity entity = new(Data(), Vector2.One);
        level.Add(entity);
        Assert.IsType<Sprite>(entity.Components[0]);
        Assert.Equal((16f, 16f, new Vector2(-8f)), (entity.Collider.Width, entity.Collider.Height, entity.Collider.Position));
        Assert.IsType<PlayerCollider>(entity.Components[1]).OnCollide(player);
        Assert.Equal(new Vector2(0f, 20f), player.Speed);
        // 149 updates at 60 per second span two seconds, reaching frame counts 60 and 120 but not
        // 180.
        for (int frame = 1; frame < 150; frame++) {
            Frame();
        }
        Assert.Equal(4, level.Entities.Count); // the player, the entity and two confetti
    }

    [Fact]
    public void SampleSolidAndActorArePlacedFromTheirData() {
        SampleSolid solid = new(Data(), Vector2.One);
        // (1,1) from the data plus the (1,1) offset gives (2,2).
        Assert.Equal((new Vector2(2f), 16f, 8f), (solid.Position, solid.Collider.Width, solid.Collider.Height));
        Assert.Equal(new Vector2(2f), new SampleActor(Data(), Vector2.One).Position);
    }
}
