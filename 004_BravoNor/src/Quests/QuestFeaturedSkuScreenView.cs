/*
 * View that turns a collapse-button press into a dispatch of OnCollapseButtonPressedSignal, which
 * QuestFeaturedSkuScreenViewMediator answers by popping the screen.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class QuestFeaturedSkuScreenView : View
    {
        public Signal OnCollapseButtonPressedSignal = new Signal();

        public void OnCollapseButtonPressed()
        {
            this.OnCollapseButtonPressedSignal.Dispatch ();
        }
    }
}
