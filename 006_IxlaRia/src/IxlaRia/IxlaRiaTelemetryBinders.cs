/*
 * Binds the telemetry model and the telemetry send signal as singletons, so every injectee shares
 * one instance. This binder registers no mediators or commands.
 */
using strange.extensions.command.api;
using strange.extensions.mediation.api;
using strange.extensions.injector.api;

namespace IxlaRia
{
    public class IxlaRiaTelemetryBinders : BinderHelper
    {
        public IxlaRiaTelemetryBinders()
        {
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<IxlaRiaTelemetryModel>().ToSingleton();
            injectionBinder.Bind<SendIxlaRiaTelemetrySignal>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        { }

        public override void BindCommands(ICommandBinder commandBinder)
        { }
    }
}
