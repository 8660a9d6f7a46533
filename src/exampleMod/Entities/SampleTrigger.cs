/*
 * Halves the player's speed on entry. On exit it adds the stored entry speed to the current speed
 * and removes itself, so it acts once per load.
 */
using Celeste;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod.Entities;

namespace Celeste.Mod.exampleMod.Entities {
    [CustomEntity("norvaRel/SampleTrigger")]
    public class SampleTrigger : Trigger {
        private Vector2 stored;
        public SampleTrigger(EntityData data, Vector2 offset) : base(data, offset) {
        }
        public override void OnEnter(Player player) {
            stored = player.Speed;
            player.Speed /= 2;
            player.StateMachine.State = Player.StNormal;
        }
        public override void OnLeave(Player player) {
            // For example, entering at (200, 0) stores that value and leaves (100, 0); leaving at
            // that speed gives (300, 0).
            player.Speed = stored + player.Speed;
            player.StateMachine.State = Player.StNormal;
            RemoveSelf();
        }
    }
}
