/*
 * Builds an entity from the sampleEntity sprite with a 16 by 16 hitbox centred on its position.
 * Touching it resets the player's speed, and it spawns confetti at itself about once a second.
 */
using Celeste;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod.Entities;

namespace Celeste.Mod.exampleMod.Entities {
    [CustomEntity("norvaRel/SampleEntity")]
    public class SampleEntity : Entity {
        public SampleEntity(EntityData data, Vector2 offset) : base(data.Position + offset) {
            Add(GFX.SpriteBank.Create("sampleEntity"));
            Collider = new Hitbox(16f, 16f, -8f, -8f);
            Add(new PlayerCollider(OnPlayer));
        }
        private void OnPlayer(Player player) {
            // This replaces the speed rather than adding to it, so horizontal motion stops and a
            // downward speed of 20 is left, since positive Y points down.
            player.Speed = new Vector2(0, 20f);
        }
        public override void Update() {
            base.Update();
            if (Scene.OnInterval(1f)) {
                Scene.Add(new SummitCheckpoint.ConfettiRenderer(Position));
            }
        }
    }
}
