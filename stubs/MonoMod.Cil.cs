// MonoMod.Cil, replaced over Lib.Harmony.
using HarmonyLib;

namespace MonoMod.Cil;

public class ILContext : List<CodeInstruction> {
    public delegate void Manipulator(ILContext il);
}

public enum MoveType { After }

public class ILCursor(ILContext context) {
    private int index;

    /// <summary>
    /// Unlike MonoMod, moveType is ignored: the cursor always lands after the match.
    /// </summary>
    public bool TryGotoNext(MoveType moveType, Func<CodeInstruction, bool> predicate) {
        int found = context.FindIndex(index, predicate.Invoke);
        index = found < 0 ? index : found + 1;
        return found >= 0;
    }

    public void EmitDelegate<T>(T callback) where T : Delegate => context.Insert(index++, CodeInstruction.CallClosure(callback));
}

public static class InstructionMatching {
    public static bool MatchLdfld(this CodeInstruction instr, Type type, string name) => instr.LoadsField(AccessTools.Field(type, name));
}
