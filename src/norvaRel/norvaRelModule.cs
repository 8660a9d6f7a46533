/*
 * Adds a bound super dash. After each player update, pressing the bind while a dash is left, with
 * the global setting on or the session's SuperMode flag set, sets a shared marker and forces a
 * dash. IL edits to DashBegin, DashUpdate and the DashCoroutine body make every read of the
 * SuperDashing assist also yield true while the marker is set. DashEnd clears the marker before
 * the original runs. Level.Begin records the session that the flag check reads.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Reflection;
using Monocle;
using MonoMod.RuntimeDetour;
using MonoMod.Cil;
using MonoMod.Utils;

namespace Celeste.Mod.norvaRel;

public class norvaRelModule : EverestModule {
    public static norvaRelModule Instance { get; private set; }

    /// <summary>
    /// Global setting, checked alongside the session flag in modUpdate.
    /// </summary>
    private static bool superModeEnabled => Settings.SuperMode;

    public override Type SettingsType => typeof(norvaRelModuleSettings);
    public static norvaRelModuleSettings Settings => (norvaRelModuleSettings)Instance._Settings;

    public override Type SessionType => typeof(norvaRelModuleSession);
    public static norvaRelModuleSession Session => (norvaRelModuleSession)Instance._Session;

    public override Type SaveDataType => typeof(norvaRelModuleSaveData);
    public static norvaRelModuleSaveData SaveData => (norvaRelModuleSaveData)Instance._SaveData;

    /// <summary>
    /// This is held in a field because the coroutine is hooked through an ILHook object rather than
    /// an event, so Unload must dispose it.
    /// </summary>
    private static ILHook dashCoroutineHook;

    /// <summary>
    /// The marker is shared by every player: modUpdate sets it, customDashEnd clears it, and the
    /// injected IL reads it.
    /// </summary>
    public static bool startedSuperDash = false;

    public static Celeste.Session session;

    public norvaRelModule() {
        Instance = this;
        Logger.SetLogLevel(nameof(norvaRelModule), LogLevel.Verbose);
    }

    public override void Load() {
        On.Celeste.Player.Update += modUpdate;
        On.Celeste.Player.DashEnd += customDashEnd;
        On.Celeste.Level.Begin += modLevelBegin;
        IL.Celeste.Player.DashBegin += ModSuperDashChecks;
        IL.Celeste.Player.DashUpdate += ModSuperDashChecks;
        // GetStateMachineTarget resolves the iterator's MoveNext, where the coroutine's body
        // actually runs.
        dashCoroutineHook = new ILHook(typeof(Player).GetMethod("DashCoroutine", BindingFlags.NonPublic | BindingFlags.Instance).GetStateMachineTarget(), ModSuperDashChecks);
    }

    public override void Unload() {
        On.Celeste.Player.Update -= modUpdate;
        On.Celeste.Player.DashEnd -= customDashEnd;
        On.Celeste.Level.Begin -= modLevelBegin;
        IL.Celeste.Player.DashBegin -= ModSuperDashChecks;
        IL.Celeste.Player.DashUpdate -= ModSuperDashChecks;

        dashCoroutineHook.Dispose();
        dashCoroutineHook = null;
    }
    private static void ModSuperDashChecks(ILContext ctx) {
        // replace important checks for if SuperDashing is active to account for our custom variant
        var cursor = new ILCursor(ctx);
        // MoveType.After leaves the cursor just past the field load, so the loaded bool is on the
        // stack. The loop repeats for each such load in the method.
        while (cursor.TryGotoNext(MoveType.After, instr => instr.MatchLdfld(typeof(Assists), "SuperDashing"))) {
            // The delegate pops that bool and pushes its OR with the marker, so the original
            // branch sees the combined value.
            cursor.EmitDelegate<Func<bool, bool>>(superDashVariantActive => superDashVariantActive || startedSuperDash);
        }
    }

    private void modLevelBegin(On.Celeste.Level.orig_Begin orig, Level level) {
        orig.Invoke(level);
        session = level.Session;
    }

    private static void customDashEnd(On.Celeste.Player.orig_DashEnd orig, Player player) {
        // The marker is cleared before orig, so the original DashEnd already runs with it off.
        startedSuperDash = false;
        orig.Invoke(player);
    }

    private static void modUpdate(On.Celeste.Player.orig_Update orig, Player player) {
        orig.Invoke(player);
        // This runs after orig, so the frame's normal update has finished; Dashes > 0 requires at
        // least one dash remaining.
        if (Settings.SuperBind.Pressed && player.Dashes > 0 && (superModeEnabled || session.GetFlag("SuperMode"))) {
            startedSuperDash = true;
            player.StateMachine.State = Player.StDash;
            player.StartDash();
        }
    }
}
