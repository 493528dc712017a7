using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class EffectEntityUtils
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// The card the effect entity belongs to; -1 when the entity or its EffectEntity is gone.
        /// </summary>
        public int GetSourceCardId(int effectEntityId)
        {
            EffectEntity effectEntity = Model.GetComponentByEntityId<EffectEntity>(effectEntityId);
            return effectEntity == null ? -1 : effectEntity.SourceId;
        }

        /// <summary>
        /// Effect entities of one ability share the group id of their EffectEntityGrouping; an
        /// entity without one is a group of its own.
        /// </summary>
        public int GetAbilityGroupId(int effectEntityId)
        {
            EffectEntityGrouping grouping = Model.GetComponentByEntityId<EffectEntityGrouping>(effectEntityId);
            if (grouping == null || grouping.AbilityGroupId == -1)
            {
                return effectEntityId;
            }

            return grouping.AbilityGroupId;
        }

        /// <summary>
        /// A continuous effect stays in force while its source is in play (it carries Continuous).
        /// </summary>
        public bool IsContinuousEffect(int effectEntityId)
        {
            return Model.GetComponentByEntityId<Continuous>(effectEntityId) != null;
        }

        /// <summary>
        /// The card's first effect entity that playing it triggers (PlayTrigger) and that picks its
        /// targets through a PrimaryTargetFilter; null when the card has none.
        /// </summary>
        public Entity GetFirstOnPlayTriggeredAndTargetedEffectEntity(int cardId)
        {
            foreach (Entity entity in Model.GetAllEntities())
            {
                EffectEntity effectEntity = entity.GetComponent<EffectEntity>();
                if (effectEntity != null && effectEntity.SourceId == cardId
                    && entity.HasComponent<PlayTrigger>() && entity.HasComponent<PrimaryTargetFilter>())
                {
                    return entity;
                }
            }

            return null;
        }
    }
}
