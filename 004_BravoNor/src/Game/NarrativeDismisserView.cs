/*
 * Wraps the sibling cutscene component. Dismiss ends the cutscene early only after AllowDismiss
 * has set Dismissable, while ForceHide always plays its hidden trigger. CutScene is looked up in
 * Start, so neither method works before then.
 */
using BravoNor.CopernicusEvents;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class NarrativeDismisserView : View
    {
        private CutsceneViewComponent CutScene;
        public bool Dismissable;
        public CopernicusFunnelEventsVersionThree FunnelEvent;

        protected override void Start()
        {
            CutScene = GetComponent<CutsceneViewComponent>();
        }

        public void AllowDismiss()
        {
            Dismissable = true;
        }

        public void Dismiss()
        {
            if (Dismissable)
            {
                CutScene.YieldEarly();
            }
        }

        public void ForceHide()
        {
            CutScene.SendTrigger(AnimatorParameters.HiddenTrigger);
        }
    }
}
