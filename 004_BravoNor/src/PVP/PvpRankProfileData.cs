/*
 * Data bag for one rank display, built by PvpRankViewDataProvider.BuildPvpRankProfileData. It
 * holds values for the current rank and the next one. PvpRankProgressView changes CurrentStars and
 * CurrentRank in place, so every holder of the same instance sees those changes.
 */
using System;
using UnityEngine;

namespace BravoNor.PVP
{
    [Serializable]
    public class PvpRankProfileData
    {
        public int CurrentRank;
        public bool IsMaxTier;
        public int CurrentStars;
        public int TotalStarsInRank;
        public string TierName;

        /// <summary>
        /// Set to CurrentRank + 1 by the provider; the Next sprites below belong to this rank.
        /// </summary>
        public int NextRank;
        public Sprite StarForRankSprite;
        public Sprite StarForNextRankSprite;
        public Sprite FrameForRankSprite;
        public Sprite FrameForNextRankSprite;
        public Sprite IconForRankSprite;
        public Sprite IconForNextRankSprite;

        public int StreakStars;
        /// <summary>
        /// Localized composite format, filled with {0} as the current stars and {1} as the stars in
        /// the rank.
        /// </summary>
        public string ProgressFormat;
    }
}
