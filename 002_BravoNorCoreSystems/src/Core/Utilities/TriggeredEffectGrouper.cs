using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    public class TriggeredEffectGrouper
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectEntityUtils EffectEntityUtils { private get; set; }

        /// <summary>
        /// Appends one firing of an effect entity to the group, framed by a triggered ability start
        /// and end, so the records show where the ability begins and ends.
        /// </summary>
        public void AddGroup(List<Effect> group, List<Effect> effects, int effectEntityId)
        {
            int sourceId = EffectEntityUtils.GetSourceCardId(effectEntityId);

            TriggeredAbilityStartEffect start = Instances.Acquire<TriggeredAbilityStartEffect>();
            start.AbilityGroupId = EffectEntityUtils.GetAbilityGroupId(effectEntityId);
            start.EffectEntityId = effectEntityId;
            start.SourceId = sourceId;
            group.Add(start);

            group.AddRange(effects);

            TriggeredAbilityEndEffect end = Instances.Acquire<TriggeredAbilityEndEffect>();
            end.EffectEntityId = effectEntityId;
            end.SourceId = sourceId;
            group.Add(end);
        }
    }
}
