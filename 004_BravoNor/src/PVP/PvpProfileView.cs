/*
 * Draws a rank badge: a star sprite with the rank number, a frame and an icon, all taken from
 * PvpRankProfileData. The data is kept, so RankUp and TierUp can switch to next-rank assets
 * without new data.
 */
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    public class PvpProfileView : MonoBehaviour
    {
        public PvpRankStarView StarView;
        public Image Frame;
        public Image Icon;

        private PvpRankProfileData CurrentData;

        public void SetData(PvpRankProfileData data)
        {
            
            CurrentData = data;  
            // A rank of -1, the provider's UNKNOWN_USER_RANK, hides the star and rank number
            // completely.
            StarView.gameObject.SetActive(CurrentData.CurrentRank != -1);
            StarView.SetStar(CurrentData.StarForRankSprite);
            SetStarRank(CurrentData.IsMaxTier, CurrentData.CurrentRank);
            SetFrame(data.FrameForRankSprite);
            SetIcon(data.IconForRankSprite);
        }

        private void SetFrame(Sprite sprite)
        {
            Frame.sprite = sprite;
        }

        private void SetIcon(Sprite sprite)
        {
            Icon.sprite = sprite;
        }
        
        /// <summary>
        /// At max tier the rank number is hidden rather than shown; HideRank deactivates the text
        /// object and SetCount does not reactivate it.
        /// </summary>
        private void SetStarRank(bool isMaxTier, int currentRank)
        {
            if(isMaxTier)
            {
                StarView.HideRank();
            }
            else 
            {
                StarView.SetCount(currentRank);
            }
        }
        
        /// <summary>
        /// Writes the stored CurrentRank again and switches only the icon to the next rank's
        /// sprite.
        /// </summary>
        public void RankUp()
        {
            SetStarRank(CurrentData.IsMaxTier, CurrentData.CurrentRank);
            SetIcon(CurrentData.IconForNextRankSprite);
        }

        /// <summary>
        /// At a tier change the star and frame move to the next rank's sprites; the rank number is
        /// left unchanged.
        /// </summary>
        public void TierUp()
        {
            StarView.SetStar(CurrentData.StarForNextRankSprite);
            SetFrame(CurrentData.FrameForNextRankSprite);
        }
    }
}
