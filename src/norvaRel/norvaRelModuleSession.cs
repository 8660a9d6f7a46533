/*
 * Declares no fields; the module registers it as its session type.
 */
namespace Celeste.Mod.norvaRel {
    public class norvaRelModuleSession : EverestModuleSession {
    }
}
