/*
 * Draws a player's star progress within a rank as three overlapping masks. The width of each is
 * BarX + BarWidth × stars/total. A normal gain tweens BarMask, a streak gain tweens StarBarMask,
 * and a loss tweens both while LossBarMask keeps the old width. Each animation changes
 * CurrentData.CurrentStars first and refreshes the star display when the tween completes. When the
 * stars equal the rank total, the refresh resets the bar to zero stars at the next rank.
 */
using System;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.PVP
{
    /// <summary>
    /// Read-only bundle of a star sprite, a rank number and a max-tier flag.
    /// </summary>
    public struct StarData
    {
        public readonly Sprite StarSprite;
        public readonly int RankNumber;
        public readonly bool IsMaxTier;

        public StarData(Sprite sprite, int rank, bool isMaxTier)
        {
            StarSprite = sprite;
            RankNumber = rank;
            IsMaxTier = isMaxTier;
        }
    }
    
    public class PvpRankProgressView : View, AnimatedPvpRankProgressView
    {
        public PvpRankStarView StarView;
        public TextMeshProUGUI TierNameText;
        public TextMeshProUGUI StarProgressText;
        public RectTransform BarMask;
        public RectTransform StarBarMask;
        public RectTransform LossBarMask;
        /// <summary>
        /// BarX is the mask width written to sizeDelta.x at zero stars, and BarX + BarWidth is the
        /// width at a full rank.
        /// </summary>
        public float BarX = 200f;
        public float BarWidth = 400f;
        public float SingleStarFillTime = 1f;
        public const string PROGRESS_FORMAT_LOC_KEY = "PVP_STAR_PROGRESS_FORMAT";

        /// <summary>
        /// Shared reference to the data passed to SetData; the animations and ResetBar change it in
        /// place.
        /// </summary>
        private PvpRankProfileData CurrentData;

        public void SetData(PvpRankProfileData data)
        {
            CurrentData = data;
            // Star data runs before the bar is set, so data arriving with a full rank is reset to
            // zero stars and the bar is drawn empty.
            SetStarData();
            SetTierName();
            SetProgressBar();
        }

        private void SetProgressBar()
        {
            float xEnd = GetMaskXFromCurrentData();

            SetMaskX(BarMask, xEnd);
            SetMaskX(StarBarMask, xEnd);
            SetMaskX(LossBarMask, xEnd);
        }

        /// <summary>
        /// Example with the defaults: 3 of 5 stars gives 200 + 400 × 0.6 = 440; with no data the
        /// bar is drawn full at 600.
        /// </summary>
        private float GetMaskXFromCurrentData()
        {
            float percentToFill = 1.0f;
            if(CurrentData != null)
            {
                percentToFill = SafePercentage(CurrentData.CurrentStars, CurrentData.TotalStarsInRank);
            }
            return BarX + BarWidth * percentToFill;
        }

        private void SetMaskX(RectTransform barMask, float newX)
        {
            var newSize = barMask.sizeDelta;
            newSize.x = newX;
            barMask.sizeDelta = newSize;
        }

        private float SafePercentage(int part, int whole)
        {
            // Mathf.Max returns a float, so this is float division, and a total of 0 divides by 1
            // instead of throwing; the result is not clamped, so stars above the total give a
            // width past BarX + BarWidth.
            return part / Mathf.Max(whole, 1.0f);
        }

        private void SetTierName()
        {
            TierNameText.text = CurrentData.TierName; 
        }

        private void SetStarData()
        {
            // A full rank, for example 5 of 5, resets to 0 stars, and CurrentRank becomes NextRank
            // before the text is built.
            if(CurrentData.CurrentStars == CurrentData.TotalStarsInRank)
            {
                ResetBar();
            }

            // The badge shows NextRank and its star sprite, so the number is the rank being worked
            // toward.
            int rankNumber = CurrentData.NextRank;
            string starProgressText = GetStarProgressText(CurrentData.ProgressFormat, CurrentData.CurrentStars, CurrentData.TotalStarsInRank);
            Sprite sprite = CurrentData.StarForNextRankSprite;

            StarView.SetCount(rankNumber);
            StarView.SetStar(sprite);
            StarProgressText.text = starProgressText;
        }

        private string GetStarProgressText(string format, int stars, int starsToNextRank)
        {
            // With a format such as "{0}/{1}", 2 of 5 stars gives "2/5".
            return string.Format(format, stars, starsToNextRank);
        }

        public void SetVisibility(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }
        
        /// <summary>
        /// Trace with the defaults: 2 of 5 stars tweens BarMask from 360 to 440 over
        /// SingleStarFillTime; the callback runs after SetStarData, so a gain that fills the rank
        /// has already been reset when the caller is notified.
        /// </summary>
        public void AnimateSingleStarGain(Action singleStarGainComplete)
        {
            float xStart = GetMaskXFromCurrentData();
            CurrentData.CurrentStars++;
            float xEnd = GetMaskXFromCurrentData();

            LTDescr valueChangeDescriptor = TweenFactory.GetInstance().Value(BarMask.gameObject,
                newX => SetMaskX(BarMask, newX), xStart, xEnd, SingleStarFillTime);
            valueChangeDescriptor.onComplete = () =>
            {
                SetStarData();
                singleStarGainComplete.Invoke();
            };
        }

        /// <summary>
        /// Same as a normal gain, but only StarBarMask moves, leaving BarMask at the old width; the
        /// tween is still attached to BarMask's GameObject.
        /// </summary>
        public void AnimateSingleStreakStarGain(Action singleStreakStarGainComplete)
        {
            float xStart = GetMaskXFromCurrentData();
            CurrentData.CurrentStars++;
            float xEnd = GetMaskXFromCurrentData();

            LTDescr valueChangeDescriptor = TweenFactory.GetInstance().Value(BarMask.gameObject,
                newX => SetMaskX(StarBarMask, newX), xStart, xEnd, SingleStarFillTime);
            valueChangeDescriptor.onComplete = () =>
            {
                SetStarData();
                singleStreakStarGainComplete.Invoke();
            };
        }

        /// <summary>
        /// BarMask and StarBarMask shrink together while LossBarMask stays at the old width.
        /// </summary>
        public void AnimateSingleStarLoss(Action singleStarLossComplete)
        {
            float xStart = GetMaskXFromCurrentData();
            CurrentData.CurrentStars--;
            float xEnd = GetMaskXFromCurrentData();

            LTDescr valueChangeDescriptor = TweenFactory.GetInstance().Value(BarMask.gameObject,
                newX =>
                {
                    SetMaskX(StarBarMask, newX);
                    SetMaskX(BarMask, newX);
                }, xStart, xEnd, SingleStarFillTime);
            valueChangeDescriptor.onComplete = () =>
            {
                SetStarData();
                singleStarLossComplete.Invoke();
            };
        }

        /// <summary>
        /// Moves to NextRank with zero stars and snaps all three masks to BarX at once, without
        /// tweening.
        /// </summary>
        private void ResetBar()
        {
            CurrentData.CurrentRank = CurrentData.NextRank;
            CurrentData.CurrentStars = 0;

            float resetMaskX = GetMaskXFromCurrentData();
            SetMaskX(BarMask, resetMaskX);
            SetMaskX(StarBarMask, resetMaskX);
            SetMaskX(LossBarMask, resetMaskX);
        }

        /// <summary>
        /// Shows the number one past NextRank.
        /// </summary>
        public void RankUp()
        {
            StarView.SetCount(CurrentData.NextRank + 1);
        }

        public void TierUp()
        {
            StarView.SetStar(CurrentData.StarForNextRankSprite);
        }
    }
}
