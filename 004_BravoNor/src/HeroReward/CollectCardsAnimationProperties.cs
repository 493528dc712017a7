/*
 * Serializable set of inspector-tuned audio event names, grid spacing, timings and easing curves.
 * NewHeroColorCollectCardView reads them when it lays cards into a grid and flies them into the
 * collection.
 */
using UnityEngine;

namespace BravoNor.HeroReward
{
    [System.Serializable]
    public class CollectCardsAnimationProperties
    {
        public string SlideInAudioEvent;
        public string SlideOutAudioEvent;

        [Header("Grid Layout")]
        public int ItemsPerRow = 4;
        public float HorzSpacing = 2.5f;
        /// <summary>
        /// Negative, so each later row is placed below the first.
        /// </summary>
        public float VertSpacing = -1.8f;
        public Vector3 CardScale = new Vector3(0.25f, 0.25f, 1.0f);

        [Header("Move Horizontally Into Grid Animation")]
        public float GridTravelTime = 0.5f;
        public LeanTweenType GridTravelCurve = LeanTweenType.easeOutQuad;
        public float TimeDelayBetweenEachRow = 0.05f;
        public float TimeDelayBetweenEachColumn = 0.1f;
        /// <summary>
        /// Time after the grid phase starts before its completion signal fires, separate from the
        /// per-card tween times.
        /// </summary>
        public float GridTravelCompletionTime = 2.0f;

        [Header("Move Into Almanac Animation")]
        public float AlmanacTravelTime = 0.3f;
        public LeanTweenType AlmanacTravelCurve = LeanTweenType.easeInQuad;
        public LeanTweenType AlmanacScaleCurve = LeanTweenType.easeInQuad;
        public float TimeDelayBetweenEachCardCollect = 0.05f;
        public float AlamanacTravelCompletionTime = 1.2f;
    }
}
