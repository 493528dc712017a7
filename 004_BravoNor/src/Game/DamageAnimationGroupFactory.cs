/*
 * Groups damage records by lane. Each record's LaneId selects or creates one composite action, and
 * the record's command from ActionFactory is appended to it. The result holds one composite per
 * distinct lane in the input, in the dictionary's order.
 */
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace BravoNor.Game {
    public class DamageAnimationGroupFactory {
        [Inject]
        public IInjectionBinder InstanceFactory { private get; set; }
        [Inject]
        public AnimationEventActionFactory ActionFactory { private get; set; }

        public IEnumerable<CompositeEventAction> CreateDamageAnimations(IEnumerable<Engine.Records.EffectRecord> records, RecordDataProvider dataProvider) {
            var laneIdToAnimationGroup = new Dictionary<int, CompositeEventAction>();

            foreach(var record in records) {
                var laneId = record.GetEntityId(Engine.Records.RecordKey.LaneId);

                var animationGroup = GetAnimationGroup(laneIdToAnimationGroup, laneId);
                var damageAnimation = ActionFactory.CreateCommand(record, dataProvider);
                animationGroup.AddAnimation(damageAnimation);
            }
            return laneIdToAnimationGroup.Values;
        }

        private CompositeEventAction GetAnimationGroup(IDictionary<int, CompositeEventAction> animationMap, int laneId) {
            CompositeEventAction animationGroup;
            // A missing key leaves animationGroup null, which triggers creation of a Damage event
            // group that applies the target reaction. Example: records in lanes 2, 2 and 5 give
            // two groups, and the lane-2 group holds two commands.
            animationMap.TryGetValue(laneId, out animationGroup);
            if(animationGroup == null) {
                animationGroup = InstanceFactory.GetInstance<CompositeEventAction>();
                animationGroup.EventData = new AnimationEventData { EventType = AnimationEventType.Damage, ApplyTargetReaction = true };
                animationMap[laneId] = animationGroup;
            }
            return animationGroup;
        }
    }
}
