/*
 * Keeps a profile view filled with the local player's current rank data when the view's
 * AutoPopulateWithLocalPlayersProfile flag is set. It fills the view once on register and again on
 * each PvpDataChangedSignal. When the flag is off, the view is left untouched for other code to
 * fill.
 */
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.PVP
{
    public class PvpProfileInstantiatingMediator : Mediator
    {
        [Inject]
        public PvpProfileInstantiatingView View { private get; set; }
        
        [Inject]
        public PvpRankViewDataProvider RankDataProvider { private get; set; }
        
        [Inject]
        public PvpDataChangedSignal PvpDataChangedSignal { private get; set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            // The listener is added regardless of the flag, and the handler checks the flag on
            // every signal, so a flag change at runtime takes effect on the next data change.
            PvpDataChangedSignal.AddListener(HandlePvpDataChanged);
            
            if (View.AutoPopulateWithLocalPlayersProfile)
            {
                View.SetProfileViewData(RankDataProvider.GetCurrentProfileData());
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            PvpDataChangedSignal.RemoveListener(HandlePvpDataChanged);
        }
        
        private void HandlePvpDataChanged()
        {
            if (View.AutoPopulateWithLocalPlayersProfile)
            {
                View.SetProfileViewData(RankDataProvider.GetCurrentProfileData());
            }
        }
    }
}
