/*
 * Root view for the full application. Awake turns off multi-touch, clears any leftover static
 * first context, records the AppStart timing step, and creates and starts an AppContext.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using BravoNor.AutomationServer;
using UnityEngine;

namespace BravoNor.Application
{
    public class AppRoot : ContextView
    {
        public AppRoot()
          : base()
        {
        }

        protected void Awake()
        {
            Input.multiTouchEnabled = false;

            // A non-null first context at this point is logged and cleared. In StrangeIoC the
            // first context created holds the cross-context bindings, so clearing it lets the new
            // AppContext take that role.
            if (Context.firstContext != null)
            {
                Debug.LogWarning(string.Format("[AppRoot.Awake] firstContext is not null: {0}", Context.firstContext));
                Context.firstContext = null;
            }

            RecordAppStart();
            CreateAndStartContext();
        }

        private void CreateAndStartContext()
        {
            context = new AppContext(this, true);
            context.Start();
        }

        private static void RecordAppStart()
        {
            AutomationTimeRecorder instance = DefaultAutomationTimeRecorder.GetInstance();
            instance.RecordTimingStep(TimingStep.AppStart);
        }

        protected override void OnDestroy()
        {
            // On destroy, the context is detached from the first context and unused assets are
            // unloaded.
            Context.firstContext.RemoveContext(context);
            Resources.UnloadUnusedAssets();
        }
    }
}
