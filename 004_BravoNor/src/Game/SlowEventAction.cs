/*
 * Builds a slow animation on the card view in TargetIds[0], and needs no data beyond that id.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class SlowEventAction : VisualEffectEventAction
    {
        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var slowedObject = EntityViewMapper.GetViewObject<CardTarget>(TargetIds[0]);
            return slowedObject.CreateSlowAnimation(AnimationFactory);
        }
    }
}
