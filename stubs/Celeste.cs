// Stand-in for the game Celeste.
using System.Collections;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste;

public class Session : HashSet<string> {
    public bool GetFlag(string flag) => Contains(flag);
    public void SetFlag(string flag, bool setTo = true) => _ = setTo ? Add(flag) : Remove(flag);
}

public class EntityData {
    public Vector2 Position;
    public int Width, Height;
    public Dictionary<string, object> Values = new();
    public bool Bool(string key, bool defaultValue) => Values.TryGetValue(key, out object value) ? (bool)value : defaultValue;
}

public class Level : Scene {
    public Session Session = new();
    public void Begin() => On.Celeste.Level.Begin?.Invoke(level => { }, this);
}

public class Actor(Vector2 position) : Entity(position) { }

public class Solid : Entity {
    /// <summary>
    /// The safe argument is dropped in this stub, while Celeste's Solid stores it in its Safe
    /// field.
    /// </summary>
    public Solid(Vector2 position, float width, float height, bool safe) : base(position, new Hitbox(width, height)) { }
}

public class Trigger(EntityData data, Vector2 offset) : Entity(data.Position + offset, new Hitbox(data.Width, data.Height)) {
    public virtual void OnEnter(Player player) { }
    public virtual void OnLeave(Player player) { }
}

public class PlayerCollider(Action<Player> onCollide) : Component {
    public Action<Player> OnCollide = onCollide;
}

public class SummitCheckpoint {
    public class ConfettiRenderer(Vector2 position) : Entity(position) { }
}

public static class GFX {
    public static SpriteBank SpriteBank = new("Graphics/Sprites.xml");
}

public struct Assists {
    public bool SuperDashing;
}

public class SaveData {
    public static SaveData Instance = new();
    public Assists Assists;
}

public class Player : Actor {
    public const int StNormal = 0, StDash = 2;
    public Vector2 Speed;
    public int Dashes = 1;
    public StateMachine StateMachine = new();
    private int dashFrames;

    public Player(Vector2 position) : base(position) {
        StateMachine.SetCallbacks(StDash, DashUpdate, DashCoroutine, DashBegin, DashEnd);
    }

    public void StartDash() => Dashes--;
    /// <summary>
    /// Update here only runs the state machine, with none of the movement, input or collision of
    /// Celeste's Player.Update.
    /// </summary>
    public override void Update() => (On.Celeste.Player.Update ?? ((orig, self) => orig(self)))(player => StateMachine.Update(), this);
    private void DashBegin() => dashFrames = SaveData.Instance.Assists.SuperDashing ? 20 : 10;
    private int DashUpdate() => dashFrames > 0 ? StDash : StNormal;

    private IEnumerator DashCoroutine() {
        Speed = new Vector2(240f, 0f);
        while (--dashFrames > 0) {
            yield return null;
        }
        Speed = new Vector2(SaveData.Instance.Assists.SuperDashing ? 240f : 160f, 0f);
    }

    private void DashEnd() => On.Celeste.Player.DashEnd?.Invoke(player => { }, this);
}
