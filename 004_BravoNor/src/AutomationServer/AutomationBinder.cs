using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.AutomationServer
{
    using Utilities;
    using Application;
    
    /// <summary>
    /// Binder for Context
    /// </summary>
    public class AutomationBinder : MvcsContextBinder
    {
        /// <summary>
        /// Get Instance
        /// </summary>
        /// <returns>Instance by reference of MvcsContextBinder </returns>
        public new static MvcsContextBinder GetInstance()
        {
            return new AutomationBinder();
        }

        /// <summary>
        /// Bind dependency injections
        /// </summary>
        /// <param name="injectionBinder">Injection Binder</param>
        public override void BindInjections(IInjectionBinder injectionBinder)        
        {
            // Set up the event and model dependencies
            injectionBinder.Bind<AutomationServerControllerInterface>().To<AutomationServerController>().ToSingleton().CrossContext();
            // Binds one shared data instance by value, so every context that injects
            // AutomationServerData sees the same object.
            injectionBinder.Bind<AutomationServerData>().ToValue(AutomationServerData.GetInstance()).CrossContext();
            BindTimeRecorder(injectionBinder);
        }

        /// <summary>
        /// Bind the automation time recorder
        /// </summary>
        /// <param name="injectionBinder"></param>
        private static void BindTimeRecorder(IInjectionBinder injectionBinder)
        {
            // The binding is created as a singleton first and its concrete type chosen afterwards,
            // so both branches share the same lifetime and cross-context scope.
            IInjectionBinding timeRecorderBinding = injectionBinder.Bind<AutomationTimeRecorder>().ToSingleton().CrossContext();

            if (IsTimeTrackingEnabled())
            {
                timeRecorderBinding.To<DefaultAutomationTimeRecorder>();
            }
            else
            {
                // With timing off, a null recorder is still bound so consumers can always inject
                // AutomationTimeRecorder without checking for it.
                timeRecorderBinding.To<NullAutomationTimeRecorder>();
            }
        }

        /// <summary>
        /// Bind the mediators
        /// </summary>
        /// <param name="mediationBinder"></param>
        public override void BindMediators(IMediationBinder mediationBinder)
        {
            // The timing view mediator is bound only when tracking is on; with it off, a
            // TimingStepView gets no mediator.
            if (IsTimeTrackingEnabled())
            {
                mediationBinder.BindView<TimingStepView>().To<TimingStepViewMediator>();
            }
        }
        
        /// <summary>
        /// Indicates whether the setting indicates tracking of time for the different steps is enabled.
        /// </summary>
        /// <returns></returns>
        private static bool IsTimeTrackingEnabled()
        {
            // Both the injection and mediator bindings read this same setting, so they agree
            // within one binding pass.
            DefineReader reader = DefineReader.GetInstance();
            return reader.IsTimeTrackingEnabled();
        }
    }
}
