/*
 * Groups three empty virtual hooks for injection, mediation and command bindings; a subclass
 * overrides the ones it needs, and calling a base version does nothing.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia {
    public class BinderHelper {
        public virtual void BindInjections (IInjectionBinder injectionBinder) {
        }

        public virtual void BindMediators (IMediationBinder mediationBinder) {
        }

        public virtual void BindCommands (ICommandBinder commandBinder) {
        }
    }
}
