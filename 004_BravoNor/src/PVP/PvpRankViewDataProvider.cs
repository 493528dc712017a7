using BravoNor.Core.Data;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.PVP
{
    /// <summary>
    /// Builds PvpRankProfileData for the current or the previous PvP data. Rank and stars come from
    /// PvpDataService, and the rank total, tier index and max-tier flag from the cached rank
    /// config. Tier names are localized strings, frame and star sprites are chosen by tier index,
    /// and icons by rank. The config and data properties call their services on every access, so
    /// nothing is cached in this class.
    /// </summary>
    public class PvpRankViewDataProvider
    {
        [Inject]
        public PvpRankConfigService ConfigService { private get; set;}

        [Inject]
        public PvpDataService DataService { private get; set; }

        [Inject]
        public LocalizationMapper LocalizedStrings { private get; set; }

        [Inject]
        public PvpRankFrameProvider FrameProvider { private get; set; }

        [Inject]
        public PvpRankStarProvider StarProvider { private get; set; }

        [Inject]
        public PvpRankIconProvider RankIconProvider { private get; set; }

        /// <summary>
        /// Both formats take the tier index, not the rank, so every rank in a tier shares one name
        /// and one tier-up string.
        /// </summary>
        public const string TIER_NAME_FORMAT = "PVP_TIER_{0}_NAME";
        public const string TIER_UP_LOCKEY_FORMAT = "TIERUP_{0}";
        /// <summary>
        /// PvpProfileView hides the star and rank number when CurrentRank equals this value.
        /// </summary>
        public const int UNKNOWN_USER_RANK = -1;

        private PvpRankConfig Config
        {
            get
            {
                return ConfigService.GetConfig();
            }
        }

        private Engine.Dtos.PvpData Data
        {
            get
            {
                return DataService.GetPvpData();
            }
        }

        private Engine.Dtos.PvpData PreviousData
        {
            get
            {
                return DataService.GetPreviousPvpData();
            }
        }

        /// <summary>
        /// If rank 7 falls in tier 2, the key is "TIERUP_2", which is then translated.
        /// </summary>
        public string GetTierUpString(int rank)
        {
            int tierIndex = Config.GetTierIndex(rank);
            string locKey = string.Format(TIER_UP_LOCKEY_FORMAT, tierIndex);
            return LocalizedStrings.TranslateString(locKey);
        }

        private string GetCurrentTierName(int rank)
        {
            int tierIndex = Config.GetTierIndex(rank);

            var tierNameKey = string.Format(TIER_NAME_FORMAT, tierIndex);

            var localizedTierName = LocalizedStrings.TranslateString(tierNameKey);
            
            return localizedTierName;
        }

        private int GetCurrentStars()
        {
            return Data.Stars;
        }

        /// <summary>
        /// The config lookup takes a rank and returns its tier's settings, so every rank in a tier
        /// needs the same rankUpStars to rank up.
        /// </summary>
        public int GetTotalStarsAtRank(int rank)
        {
            var rankConfig = Config.GetTierConfig(rank);
            
            return rankConfig.rankUpStars;
        }

        private int GetCurrentRank()
        {
            return Data.Rank; 
        }

        private int GetStreakStars()
        {
            return Data.StreakStars;
        }

        /// <summary>
        /// No upper bound is applied, so at the top rank the next-rank sprites are looked up for a
        /// rank past the last one.
        /// </summary>
        private int GetNextRank(int rank)
        {
            return rank + 1;
        }

        private Sprite GetFrameForRank(int rank)
        {
            int tierIndex = Config.GetTierIndex(rank);
            return FrameProvider.GetSpriteAt(tierIndex);
        }

        private Sprite GetStarForRank(int rank)
        {
            int tierIndex = Config.GetTierIndex(rank);
            return StarProvider.GetSpriteAt(tierIndex);
        }

        /// <summary>
        /// Icons are indexed by rank directly, unlike frames and stars, which use the tier index.
        /// </summary>
        private Sprite GetIconForRank(int rank)
        {
            return RankIconProvider.GetSpriteAt(rank);
        }

        private bool IsRankInMaxTier(int rank)
        {
            var isMaxTier = Config.IsMaxTier(rank);
            return isMaxTier;
        }

        public virtual PvpRankProfileData GetCurrentProfileData()
        {
            int rank = GetCurrentRank(); 
            int stars = GetCurrentStars();
            var pvpProfileData = BuildPvpRankProfileData(rank, stars);
            return pvpProfileData;
        }

        public PvpRankProfileData BuildPvpRankProfileData(int rank, int stars)
        {
            // Example: rank 4 gives nextRank 5, and each "Next" sprite below is looked up for 5.
            var nextRank = GetNextRank(rank);
            PvpRankProfileData pvpProfileData = new PvpRankProfileData
            {
                CurrentRank = rank,
                IsMaxTier = IsRankInMaxTier(rank),
                CurrentStars = stars,
                TotalStarsInRank = GetTotalStarsAtRank(rank),
                TierName = GetCurrentTierName(rank),
                NextRank = nextRank,
                StarForRankSprite = GetStarForRank(rank),
                StarForNextRankSprite = GetStarForRank(nextRank),
                FrameForRankSprite = GetFrameForRank(rank),
                FrameForNextRankSprite = GetFrameForRank(nextRank),
                IconForRankSprite = GetIconForRank(rank),
                IconForNextRankSprite = GetIconForRank(nextRank),

                StreakStars = GetStreakStars(),
                ProgressFormat = LocalizedStrings.TranslateString(PvpRankProgressView.PROGRESS_FORMAT_LOC_KEY)
            };
            
            return pvpProfileData;
        }

        /// <summary>
        /// Uses the previous snapshot's rank and stars but the current streak stars, through
        /// BuildPvpRankProfileData.
        /// </summary>
        public virtual PvpRankProfileData GetPreviousProfileData()
        {
            var rank = PreviousData.Rank; 
            var stars = PreviousData.Stars;
            var pvpProfileData = BuildPvpRankProfileData(rank, stars);
            return pvpProfileData;
        }
    }
}
