/*
 * A screen view for a challenge holding state, configured with a ChallengeHoldingTankConfig that
 * carries the challenge state. It raises OnEscapeButtonTapped when its escape button is used and
 * shows text in an optional info label.
 */
using IxlaRia;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.Social
{
    public class ChallengeHoldingTankView : ScreenView<ChallengeHoldingTankConfig>
    {
        public TextMeshProUGUI InfoLabel;

        public Signal OnEscapeButtonTapped = new Signal();

        public void EscapeButton()
        {
            OnEscapeButtonTapped.Dispatch();
        }

        public void SetInfoLabel(string infoLabel)
        {
            // The label is optional; when none is assigned, the text is dropped without error.
            if (InfoLabel != null)
            {
                InfoLabel.text = infoLabel;
            }
        }
    }

    public class ChallengeHoldingTankConfig
    {
        public ChallengeState ChallengeState;
    }
}
