/*
 * Sets the session flag SuperMode to the editor's enable value, which defaults to true, when the
 * player enters. If revertOnExit is set, leaving clears the flag.
 */
using Celeste;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod.Entities;


namespace Celeste.Mod.norvaRel {
    [CustomEntity("norvaRel/SuperModeTrigger")]
    public class SuperModeTrigger : Trigger {

        private bool enable;

        private bool revertOnExit;
        public SuperModeTrigger(EntityData data, Vector2 offset) : base(data, offset) {
            enable = data.Bool("enable", true);
            revertOnExit = data.Bool("revertOnExit", false);
        }
        public override void OnEnter(Player player) {
            SceneAs<Level>().Session.SetFlag("SuperMode", enable);
        }
        public override void OnLeave(Player player) {
            // This clears the flag rather than restoring its earlier value, so a flag that was on
            // before entry is also off after exit.
            if (revertOnExit) {
                SceneAs<Level>().Session.SetFlag("SuperMode", false);
            }
        }
    }
}
