/*
 * Destroy events have no target reaction of their own, so an empty NullEffectAnimation stands in
 * for one.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class DestroyCardEventAction : VisualEffectEventAction
    {
        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
        }
    }
}
