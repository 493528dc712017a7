/*
 * Plays a player's block reaction. It reports the blocked damage to the sound system, builds a
 * block animation from the remaining block count, and then sets the meter state for the next
 * animation to 0.
 */
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class BlockEventAction : VisualEffectEventAction
    {
        public int BlocksRemaining;
        public int DamageAmountBlocked;

        [Inject]
        public SoundManagerInterface SoundManager
        {
            protected get;
            set;
        }

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var damagedObject = EntityViewMapper.GetViewObject<PlayerTarget>(TargetIds[0]);

            SoundManager.GlobalStatUpdate(AudioRTPCList.DAMAGEACTIONSTARTEDRTPC, DamageAmountBlocked);
            var animation = damagedObject.CreateBlockAnimation(AnimationFactory, BlocksRemaining);
            // The reset runs only after the animation has been created from the view, and unlike
            // the charge action it always uses 0.
            damagedObject.ResetBlockMeterStateForNextAnimation(0);
            return animation;
        }
    }
}
