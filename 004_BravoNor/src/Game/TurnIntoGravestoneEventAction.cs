/*
 * Turns the card view in TargetIds[0] into a gravestone, passing the EntityState that the factory
 * copied from the record.
 */
using UnityEngine;
using BravoNor.Engine;

namespace BravoNor.Game
{
    public class TurnIntoGravestoneEventAction : VisualEffectEventAction
    {
        public EntityState CardState;

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            var card = EntityViewMapper.GetViewObject<CardTarget>(TargetIds[0]);
            return card.CreateTurnIntoGravestoneAnimation(AnimationFactory, CardState);
        }
    }
}
