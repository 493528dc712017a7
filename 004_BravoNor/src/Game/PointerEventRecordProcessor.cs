/*
 * Watches records for a configured trigger and, when it fires, queues a PointerAnimation that
 * carries this processor's config and dismisser. The factory sets Config, Trigger and Dismisser
 * before use.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class PointerEventRecordProcessor : DataBagRecordProcessor
    {
        public PointerEventConfig Config;
        public GameEventTrigger Trigger;
        public GameEventDismisser Dismisser;
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue{ private get; set; }

        public void ProcessRecord(DataBagRecord record)
        {
            // The trigger is told it fired only after the animation is queued.
            if (Trigger.ShouldTrigger(record))
            {
                CreateAnimation();
                Trigger.HandleWasTriggered();
            }
        }

        private void CreateAnimation()
        {
            var animation = AnimationFactory.CreateEffectAnimation<PointerAnimation>();
            animation.Config = Config;
            animation.Dismisser = Dismisser;
            AnimationQueue.AddAnimation(animation);
        }

        public bool ProcessesType(BravoNor.Engine.Records.RecordType type)
        {
            // Record types are filtered entirely by the trigger.
            return Trigger.IsInterestedInThis(type);
        }
    }
}
