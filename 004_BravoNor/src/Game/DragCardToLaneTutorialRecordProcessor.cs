/*
 * Queues one drag-card-to-lane tutorial animation for each data-bag record the trigger accepts,
 * passing on the event's config and dismisser. ProcessesType lets callers route only the record
 * types the trigger is interested in.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using UnityEngine;

namespace BravoNor.Game
{
    public class DragCardToLaneTutorialRecordProcessor : DataBagRecordProcessor
    {
        public DragCardToLaneTutorialEventConfig Config;
        public GameEventTrigger Trigger;
        public GameEventDismisser Dismisser;

        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        public void ProcessRecord(DataBagRecord record)
        {
            if (Trigger.ShouldTrigger(record))
            {
                AddAnimation();
            }
        }

        private void AddAnimation()
        {
            var animation = AnimationFactory.CreateEffectAnimation<DragCardToLaneTutorialAnimation>();
            // Every animation this processor queues shares this one dismisser instance.
            animation.Dismisser = Dismisser;
            animation.Config = Config;
            AnimationQueue.AddAnimation(animation);
        }

        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }
    }
}
