/*
 * Chooses between gain and deduction by the sign of AmountIncremented. A positive value plays a
 * gain animation with the new available total. Zero or a negative value builds a DebuffInfo with
 * the signs flipped: for example, AmountIncremented -2 and AttemptedAmountIncremented -3 give
 * AmountDeducted 2 and AttemptedAmountDeducted 3.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class GainSunEventAction : VisualEffectEventAction
    {
        public int AvailableSun;
        public int AmountIncremented;
        public int AttemptedAmountIncremented;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var healedObject = EntityViewMapper.GetViewObject<PlayerView>(TargetIds[0]);
            if (AmountIncremented > 0)
            {
                return healedObject.CreateGainSunAnimation(AnimationFactory, AmountIncremented, AvailableSun);
            }
            else
            {
                // Deducting sun
                var debuffInfo = new DebuffInfo
                {
                    AmountDeducted = -AmountIncremented,
                    AttemptedAmountDeducted = -AttemptedAmountIncremented,
                    IsForFacedownCard = false,
                };

                return healedObject.CreateDeductSunAnimation(AnimationFactory, debuffInfo);
            }
        }
    }
}
