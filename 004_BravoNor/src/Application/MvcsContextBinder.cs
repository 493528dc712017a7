/*
 * Base binder for a StrangeIoC MVCS context: Bind runs the three virtual hooks in a fixed order,
 * injections, then mediators, then commands, and each hook does nothing unless a subclass
 * overrides it.
 */
using strange.extensions.command.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Application
{
    public class MvcsContextBinder
    {
        public void Bind(MVCSContext context)
        {
            BindInjections(context.injectionBinder);

            BindMediators(context.mediationBinder);

            BindCommands(context.commandBinder);
        }

        public virtual void BindInjections(IInjectionBinder injectionBinder)
        {
        }

        public virtual void BindMediators(IMediationBinder mediationBinder)
        {
        }

        public virtual void BindCommands(ICommandBinder commandBinder)
        {
        }
    }
}
