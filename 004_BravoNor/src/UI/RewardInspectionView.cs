using UnityEngine;

namespace BravoNor.UI
{
    /// <summary>
    /// A card or hero shown as a reward (pack opening, inspection): its object, whether it is the
    /// panel in focus, and the reveal and hide animations of its frame.
    /// </summary>
    public interface RewardInspectionView
    {
        GameObject GetGameObject();

        void SetFocusedPanel(bool inFocus);

        void PlayFrameRevealAnimation();

        void PlayFrameHideAnimation();
    }
}
