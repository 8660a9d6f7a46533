/*
 * Places an actor with no behaviour of its own at its editor position shifted by the room offset.
 */
using Celeste;
using Microsoft.Xna.Framework;
using Celeste.Mod.Entities;


namespace Celeste.Mod.exampleMod.Entities {
    [CustomEntity("exampleMod/SampleActor")]
    public class SampleActor : Actor {
        public SampleActor(EntityData data, Vector2 offset) : base(data.Position + offset) {
        }
    }
}
