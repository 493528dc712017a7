/*
 * Rank progress display for the max tier, which has no progress bar, only a star count and the
 * tier name. A gain or loss changes the shown count by one at once, then invokes the completion
 * callback after CountUpTime seconds through a delayed tween call.
 */
using System;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;

namespace BravoNor.PVP
{
    public class PvpMaxTierView : MonoBehaviour, AnimatedPvpRankProgressView
    {
        public float CountUpTime = 0.3f;
        public PvpRankStarView Star;
        public TextMeshProUGUI TierText;

        /// <summary>
        /// Seeded by SetData and changed by one per animation call; the PvpRankProfileData passed
        /// in is not updated.
        /// </summary>
        private int StarCount;

        public void SetData(PvpRankProfileData data)
        {
            StarCount = data.CurrentStars;
            Star.SetCount(StarCount);
            TierText.text = data.TierName;
        }

        public void SetVisibility(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }

        public void AnimateSingleStarGain(Action singleStarGainComplete)
        {
            GainStar();
            // The star display is already updated, so the delay only paces the caller's sequence;
            // with the default, the callback fires 0.3 s later.
            TweenFactory.GetInstance().DelayedCall(CountUpTime, singleStarGainComplete);
        }

        public void AnimateSingleStreakStarGain(Action singleStreakStarGainComplete)
        {
            // This view has no separate streak visual, so a streak star is shown as an ordinary
            // gain.
            AnimateSingleStarGain(singleStreakStarGainComplete);
        }

        public void AnimateSingleStarLoss(Action singleStarLossComplete)
        {
            LoseStar();
            TweenFactory.GetInstance().DelayedCall(CountUpTime, singleStarLossComplete);
        }

        private void GainStar()
        {
            StarCount++;
            Star.SetCount(StarCount);
        }

        private void LoseStar()
        {
            StarCount--;
            Star.SetCount(StarCount);
        }
    }
}
