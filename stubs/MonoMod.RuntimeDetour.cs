// MonoMod.RuntimeDetour, replaced over Lib.Harmony: an ILHook is a transpiler.
using System.Reflection;
using HarmonyLib;
using MonoMod.Cil;

namespace MonoMod.RuntimeDetour;

public class ILHook : IDisposable {
    private static readonly Dictionary<MethodBase, ILContext.Manipulator> manipulators = new();
    private readonly Harmony harmony = new(Guid.NewGuid().ToString());

    public ILHook(MethodBase method, ILContext.Manipulator manipulator) {
        // Unlike MonoMod, which runs every ILHook, a later hook on this method replaces this
        // manipulator.
        manipulators[method] = manipulator;
        harmony.Patch(method, transpiler: new HarmonyMethod(typeof(ILHook), nameof(Transpiler)));
    }

    private static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> instructions, MethodBase original) {
        ILContext il = [.. instructions];
        manipulators[original](il);
        return il;
    }

    public void Dispose() => harmony.UnpatchAll(harmony.Id);
}
