/*
 * Bridges CrazyDaveView to the cross-context signals. Signals from the view are forwarded as the
 * intro, outro and tapped signals, and incoming show and message signals call the view directly.
 * Hiding is gated: when the view's WaitForCutoutClicked is set, a hide signal does nothing until a
 * scrim hole click arrives, and that click hides the view by itself.
 */
using BravoNor.Common;

namespace BravoNor.Common
{
    public class CrazyDaveViewMediator : strange.extensions.mediation.impl.Mediator
    {
        [Inject] public CrazyDaveView View { private get; set; } 
        [Inject] public CrazyDaveIntroCompleteSignal IntroCompleteSignal { private get; set; }
        [Inject] public CrazyDaveOutroCompleteSignal OutroCompleteSignal { private get; set; }
        [Inject] public ShowCrazyDaveMessageSignal ShowMessageSignal { private get; set; }
        [Inject] public ShowCrazyDaveSignal ShowSignal { private get; set; }
        [Inject] public HideCrazyDaveSignal HideSignal { private get; set; }
        [Inject] public CrazyDaveTappedSignal TappedSignal { private get; set; }
        [Inject] public ScrimHoleObjectClickedSignal ScrimHoleObjectClickedSignal { private get; set; }
        
        /// <summary>
        /// Set only by a scrim hole click and never reset, so after one click every later hide
        /// signal hides the view.
        /// </summary>
        private bool AllCriteriaToHideMet;

        public override void OnRegister()
        {
            View.IntroCompleteSignal.AddListener(IntroCompleteSignal.Dispatch);
            View.OutroCompleteSignal.AddListener(OutroCompleteSignal.Dispatch);
            View.InputReceivedSignal.AddListener(TappedSignal.Dispatch);
            
            ShowSignal.AddListener(View.Show);
            HideSignal.AddListener(HandleHideSignalReceived);
            ShowMessageSignal.AddListener(View.ShowMessage);
            ScrimHoleObjectClickedSignal.AddListener(HandleScrimHoleObjectClickedSignalReceived);
        }

        /// <summary>
        /// Mirrors OnRegister one for one. The shared signals outlive the view, so leaving any
        /// listener attached would keep calling into a removed view.
        /// </summary>
        public override void OnRemove()
        {
            View.IntroCompleteSignal.RemoveListener( IntroCompleteSignal.Dispatch );
            View.OutroCompleteSignal.RemoveListener( OutroCompleteSignal.Dispatch );
            View.InputReceivedSignal.RemoveListener( TappedSignal.Dispatch );
            
            ShowSignal.RemoveListener( View.Show );
            HideSignal.RemoveListener( HandleHideSignalReceived );
            ShowMessageSignal.RemoveListener( View.ShowMessage );
            ScrimHoleObjectClickedSignal.RemoveListener(HandleScrimHoleObjectClickedSignalReceived);
        }

        private void HandleHideSignalReceived()
        {
            HandleHide();
        }

        private void HandleScrimHoleObjectClickedSignalReceived()
        {
            AllCriteriaToHideMet = true;
            HandleHide();
        }

        private void HandleHide()
        {
            // With WaitForCutoutClicked false, hide requests always go through. With it true, they
            // go through only once a click has been received.
            if (AllCriteriaToHideMet || !View.WaitForCutoutClicked)
            {
                View.Hide();
            }
        }
    }
}
