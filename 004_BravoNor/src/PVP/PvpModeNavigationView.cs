/*
 * Shows which PvP mode is active on the Casual and Ranked buttons and forwards the mode to the
 * choose-mode hint. Any mode other than Casual or Ranked updates only the hint and leaves both
 * buttons unchanged.
 */
using BravoNor.Engine;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    public class PvpModeNavigationView : MonoBehaviour
    {
        public Button CasualButton;
        public Button RankedButton;

        public ChooseModeHint ChooseModeHint;

        public void SetMode(PvpMode mode)
        {
            ChooseModeHint.SetMode(mode);
            if (mode == PvpMode.Casual)
            {
                SetIsSelected(CasualButton, true);
                SetIsSelected(RankedButton, false);
            }
            if (mode == PvpMode.Ranked)
            {
                SetIsSelected(CasualButton, false);
                SetIsSelected(RankedButton, true);
            }
        }
        private void SetIsSelected(Selectable button, bool isSelected)
        {
            // The selected button becomes non-interactable, so only the other mode can be pressed,
            // and its animator receives the IsSelected flag.
            button.interactable = !isSelected;
            button.animator.SetBool(PvpModeSelectAnimatorProperty.IsSelected.Id, isSelected);
        }
    }
}
