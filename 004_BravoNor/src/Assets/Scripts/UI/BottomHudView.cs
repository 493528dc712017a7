/*
 * Holds the bottom HUD's store, collection and chat buttons and switches their interaction on or
 * off together. All three start disabled in Start and stay so until SetInteractionDisabled(false)
 * is called, which BottomHudViewMediator does when EnableBottomHudSignal fires.
 */
using BravoNor.CollectionScreen;
using BravoNor.Social;
using BravoNor.Store;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.UI
{
    public class BottomHudView : View
    {
        public StoreButtonView StoreButtonView;
        public CollectionButtonView CollectionButtonView;
        public ChatHudIconView ChatHudIconView;

        protected override void Start()
        {
            base.Start();
            SetInteractionDisabled(true);
        }

        public void SetInteractionDisabled(bool disable)
        {
            StoreButtonView.SetInteractionDisabled(disable);
            CollectionButtonView.SetInteractionDisabled(disable);
            ChatHudIconView.SetInteractionDisabled(disable);
        }
    }
}
