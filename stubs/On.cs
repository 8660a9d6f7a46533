// Stand-in for the On hooks that Everest generates.
using CelestePlayer = Celeste.Player;

namespace On.Celeste;

public static class Player {
    public delegate void orig_Update(CelestePlayer self);
    public delegate void orig_DashEnd(CelestePlayer self);
    /// <summary>
    /// Unlike Everest's chained On events, this field holds one hook.
    /// </summary>
    public static Action<orig_Update, CelestePlayer> Update;
    public static Action<orig_DashEnd, CelestePlayer> DashEnd;
}

public static class Level {
    public delegate void orig_Begin(global::Celeste.Level self);
    public static Action<orig_Begin, global::Celeste.Level> Begin;
}
