// Stand-in for the IL hooks that Everest generates.
using HarmonyLib;
using MonoMod.Cil;
using MonoMod.RuntimeDetour;

namespace IL.Celeste;

public static class Player {
    private static ILHook dashBegin, dashUpdate;

    public static event ILContext.Manipulator DashBegin {
        add => dashBegin = new ILHook(AccessTools.Method("Celeste.Player:DashBegin"), value);
        // Unlike Everest, removal ignores value and disposes the last hook added.
        remove => dashBegin.Dispose();
    }

    public static event ILContext.Manipulator DashUpdate {
        add => dashUpdate = new ILHook(AccessTools.Method("Celeste.Player:DashUpdate"), value);
        remove => dashUpdate.Dispose();
    }
}
