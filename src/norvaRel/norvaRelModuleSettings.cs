using Microsoft.Xna.Framework.Input;

namespace Celeste.Mod.norvaRel;

public class norvaRelModuleSettings : EverestModuleSettings {
    /// <summary>
    /// Defaults to the right stick's click on a controller, as A jumps, and F on a keyboard.
    /// </summary>
    [DefaultButtonBinding(Buttons.RightStick, Keys.F)]
    public ButtonBinding SuperBind { get; set; }
    /// <summary>
    /// Shown in the mod's options and saved with them; off by default.
    /// </summary>
    public bool SuperMode { get; set; } = false;
}
