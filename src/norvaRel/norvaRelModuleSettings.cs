using Microsoft.Xna.Framework.Input;

namespace Celeste.Mod.norvaRel;

public class norvaRelModuleSettings : EverestModuleSettings {
    /// <summary>
    /// Defaults to the A button on a controller and F on a keyboard.
    /// </summary>
    [DefaultButtonBinding(Buttons.A, Keys.F)]
    public ButtonBinding SuperBind { get; set; }
    /// <summary>
    /// Static, so one value is shared by every settings instance; off by default.
    /// </summary>
    public static bool SuperMode { get; set; } = false;
}
