// Stand-in for the Everest mod loader.
using System.Reflection;
using Microsoft.Xna.Framework.Input;

namespace Celeste.Mod;

public abstract class EverestModule {
    public object _Settings, _Session, _SaveData;
    public abstract Type SettingsType { get; }
    public abstract Type SessionType { get; }
    public abstract Type SaveDataType { get; }

    public abstract void Load();
    public abstract void Unload();

    // The loader's part before Load.
    public void LoadSettings() {
        _Settings = Activator.CreateInstance(SettingsType);
        _Session = Activator.CreateInstance(SessionType);
        _SaveData = Activator.CreateInstance(SaveDataType);
        foreach (PropertyInfo property in SettingsType.GetProperties()) {
            if (property.GetCustomAttribute<DefaultButtonBindingAttribute>() is { } binding) {
                property.SetValue(_Settings, binding.Binding);
            }
        }
    }
}

public class EverestModuleSettings { }

public class EverestModuleSession { }

public class EverestModuleSaveData { }

public class ButtonBinding(Buttons button, Keys key) {
    public static List<Enum> Played = new();
    /// <summary>
    /// Pressed reads the static Played list, not real input as in Everest.
    /// </summary>
    public bool Pressed => Played.Contains(button) || Played.Contains(key);
}

public class DefaultButtonBindingAttribute(Buttons button, Keys key) : Attribute {
    public ButtonBinding Binding = new(button, key);
}

public static class Logger {
    /// <summary>
    /// Empty here; Everest's Logger keeps this level for the tag.
    /// </summary>
    public static void SetLogLevel(string tag, LogLevel level) { }
}

public enum LogLevel { Verbose }
