/*
 * Supplies the opponent's reveal animation for one-time effects, configured from inspector values.
 */
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// Inspector-tuned timing, curve, offset and arrow settings for the opponent reveal animation;
    /// the defaults give 0.8 for both travel times, 2 for the fully shown hold, 0.5 on the target,
    /// linear curves and two arrow loops.
    /// </summary>
    [System.Serializable]
    public class OpponentRevealOneTimeEffectAnimationProperties
    {
        public string ArrowPrefabPath;
        /// <summary>
        /// Both layering offsets default to -1 on z.
        /// </summary>
        public Vector3 InitialPositionLayeringOffset = new Vector3(0, 0, -1);
        public Vector3 FinalPositionLayeringOffset = new Vector3(0, 0, -1);

        public Vector3 ToBoardUntargetedPosition = Vector3.zero;
        public float ToBoardAnimationTime = .8f;
        public LeanTweenType ToBoardAnimationCurve = LeanTweenType.linear;

        public float TimeCardIsFullyShown = 2f;

        public float ToTargetAnimationTime = .8f;
        public LeanTweenType ToTargetAnimationCurve = LeanTweenType.linear;
        public float TimeCardIsOnTarget = .5f;

        public int ArrowLoopTimes = 2;
        public float ArrowOffsetFromTarget = -1.5f;
        public LeanTweenType ArrowTravelCurve = LeanTweenType.linear;
    }

    public class OpponentRevealOneTimeEffectAnimationFactory : MonoBehaviour, RevealOneTimeEffectAnimationFactory
    {
        public OpponentRevealOneTimeEffectAnimationProperties AnimationProperties;
        public CardToolTipViewComponent SelectedCardToolTip;

        /// <summary>
        /// Every animation created receives this same properties instance and tooltip by reference,
        /// so editing the properties affects all of them.
        /// </summary>
        public RevealOneTimeEffectAnimation CreateAnimation(EffectAnimationFactory factory)
        {
            var animation = factory.CreateEffectAnimation<OpponentRevealOneTimeEffectAnimation>();
            animation.AnimationProperties = AnimationProperties;
            animation.SelectedCardToolTip = SelectedCardToolTip;
            return animation;
        }
    }
}
