/*
 * Declares no fields; the module registers it as its save-data type.
 */
namespace Celeste.Mod.norvaRel {
    public class norvaRelModuleSaveData : EverestModuleSaveData {
    }
}
