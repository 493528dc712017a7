/*
 * Configures a StrangeIoC MVCS context so that commands are bound to signals, and publishes
 * lifecycle signals. Launch first dispatches the start signal that each subclass supplies, then
 * ContextAddedSignal. OnRemove lets the base class tear down first, then dispatches
 * ContextRemovedSignal.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor
{
    public abstract class BaseContext : MVCSContext
    {
        protected abstract Signal GetStartSignal();

        protected BaseContext()
            : base()
        {

        }

        protected BaseContext(MonoBehaviour view, bool autoStartup)
            : base(view, autoStartup)
        {

        }

        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            // The default binding is removed before rebinding, so only the SignalCommandBinder
            // singleton answers requests for ICommandBinder.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
        }

        public override void Launch()
        {
            var startSignal = GetStartSignal();
            startSignal.Dispatch();

            injectionBinder.GetInstance<ContextAddedSignal>().Dispatch();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            injectionBinder.GetInstance<ContextRemovedSignal>().Dispatch();
        }
    }
}
