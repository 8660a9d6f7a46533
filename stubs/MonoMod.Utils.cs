// MonoMod.Utils, replaced over Lib.Harmony.
using System.Reflection;
using HarmonyLib;

namespace MonoMod.Utils;

public static class Extensions {
    public static MethodInfo GetStateMachineTarget(this MethodInfo method) => AccessTools.EnumeratorMoveNext(method);
}
