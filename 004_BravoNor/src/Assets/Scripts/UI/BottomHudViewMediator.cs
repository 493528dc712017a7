/*
 * Unlocks the bottom HUD when EnableBottomHudSignal fires. The mediator subscribes on register and
 * unsubscribes on removal. On each dispatch it logs on the COMMANDS channel and re-enables the
 * view's three buttons.
 */
using BravoNor.Engine;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.UI
{
    public class EnableBottomHudSignal : strange.extensions.signal.impl.Signal
    {
        
    }

    public class BottomHudViewMediator : Mediator
    {
        [Inject]
        public BottomHudView View { private get; set; }

        [Inject]
        public EnableBottomHudSignal EnableBottomHudSignal{ private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger{ private get; set; }


        public override void OnRegister()
        {
            EnableBottomHudSignal.AddListener(EnableBottomHud);
        }

        /// <summary>
        /// Without this, the signal would keep its reference to EnableBottomHud and call it after
        /// the view is gone.
        /// </summary>
        public override void OnRemove()
        {
            EnableBottomHudSignal.RemoveListener(EnableBottomHud);
        }

        void EnableBottomHud()
        {
            ChannelLogger.LogWarning("COMMANDS","EnableBottomHud");
            View.SetInteractionDisabled(false);
        }
    }
}
