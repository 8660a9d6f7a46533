/*
 * Places a collidable solid block at its editor point plus the room offset, sized by the width and
 * height set in the editor.
 */
using Celeste;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod.Entities;

namespace Celeste.Mod.exampleMod.Entities {
    [CustomEntity("exampleMod/SampleSolid")]
    public class SampleSolid : Solid {
        public SampleSolid(EntityData data, Vector2 offset) : base(data.Position + offset, data.Width, data.Height, true) {
        }  
    }
}
