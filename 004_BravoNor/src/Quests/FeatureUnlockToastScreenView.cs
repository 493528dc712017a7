/*
 * View holding the toast's message, image and title widgets. OnContinueButtonClicked re-dispatches
 * each click as OnContinueButtonClickedSignal, which the mediator listens to.
 */
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.Quests
{
    public class FeatureUnlockToastScreenView : View
    {
        public TextMeshProUGUI MessageText;
        public Image ToastImage;
        public TextMeshProUGUI TitleText;
        public readonly Signal OnContinueButtonClickedSignal = new Signal();

        public void OnContinueButtonClicked()
        {
            OnContinueButtonClickedSignal.Dispatch();
        }
    }
}
