/*
 * View for the manual challenge screen, holding the opponent input and the labels
 * ManualChallengeMediator fills in. Its two button handlers only dispatch signals.
 */
using BravoNor.Engine;
using TMPro;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class ManualChallengeView : View
    {
        public InputField OpponentPersonaId;
        public TextMeshProUGUI MyPersonaIdLabel;
        public TextMeshProUGUI FactionLabel;
        public TextMeshProUGUI ErrorLabel;

        public Signal<string> OnChallengeInitiatedSignal = new Signal<string>();
        public Signal OnFactionToggledSignal = new Signal();

        public void InitiateChallenge()
        {
            // The input text is sent as typed; the mediator stores it as the opponent id without
            // trimming or checks.
            OnChallengeInitiatedSignal.Dispatch(OpponentPersonaId.text);
        }

        public void ToggleFaction()
        {
            OnFactionToggledSignal.Dispatch();
        }
    }
}
