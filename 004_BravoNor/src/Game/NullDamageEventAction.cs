/*
 * A null damage event has no visible reaction, so this always returns an empty
 * NullEffectAnimation.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class NullDamageEventAction : VisualEffectEventAction
    {
        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
        }
    }
}
