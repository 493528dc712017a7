using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.AgeGate
{
    public class AgeGraphicView : View
    {
        /// <summary>
        /// Animator parameters are named this prefix plus a 1-based number, for example "atLeast2"
        /// for thresholds index 1.
        /// </summary>
        private const string ANIM_ARG_PREFIX = "atLeast";

        public List<int> MinAgeThresholds;

        public Animator Animator;

        /// <summary>
        /// Each animator bool is set true when age reaches its threshold, so several can be true at
        /// once.
        /// </summary>
        public void SetSpriteByAge(int age)
        {
            // We skip index 0 because the first age represents static sprite
            for(int i = 1; i < MinAgeThresholds.Count; ++i)
            {
                var minAgeForSprite = MinAgeThresholds[i];
                // With thresholds [0, 13, 18], age 15 sets atLeast2 true and atLeast3 false.
                var currentAgeRangeArg = string.Format("{0}{1}", ANIM_ARG_PREFIX, i+1);
                Animator.SetBool(currentAgeRangeArg, age >= minAgeForSprite);
            }
        }
    }
}
