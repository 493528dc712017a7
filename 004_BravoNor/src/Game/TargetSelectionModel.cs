/*
 * Chooses which card to preselect when a blocking effect asks the player to choose a target.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Game
{
    /// <summary>
    /// Tracks the state of user targeting selections.
    /// </summary>
    public class TargetSelectionModel
    {
        public int CardId = -1;
        [Inject]
        public EntityModel EntityModel { get; set; }

        public virtual int GetPreSelectedCard(ChooseTargetBlockingEffect blockingEffect)
        {
            Entity entity = EntityModel.GetEntityById(blockingEffect.EffectEntityId);
            PrimaryTargets targetsComponent = entity.GetComponent<PrimaryTargets>();
            // Uses the first stored primary target, so targets 7 and 9 give 7; with no component
            // or an empty list it falls back to CardId, which is -1 unless set.
            if (targetsComponent != null && targetsComponent.TargetEntityIds.Count > 0)
            {
                return targetsComponent.TargetEntityIds[0];
            }

            return CardId;
        }
    }
}
