/*
 * Turns matching records into a queued EnableSurprisePhaseAnimation that carries Config.Enabled.
 * Config and Trigger are public fields that the factory sets right after creation, and they must
 * be set before any record is processed.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class EnableSurprisePhaseRecordProcessor : DataBagRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        public EnableSurprisePhaseConfig Config;

        public GameEventTrigger Trigger;

        public void ProcessRecord(DataBagRecord record)
        {
            // The trigger decides the match. The trigger is told it fired only after the animation
            // is in the queue.
            if (Trigger.ShouldTrigger(record))
            {
                AddAnimation();
                Trigger.HandleWasTriggered();
            }
        }
        
        private void AddAnimation()
        {
            EnableSurprisePhaseAnimation animation = AnimationFactory.CreateEffectAnimation<EnableSurprisePhaseAnimation>();
            animation.Enabled = Config.Enabled;
            AnimationQueue.AddAnimation(animation);
        }

        public bool ProcessesType(RecordType type)
        {
            // Lets the caller skip record types that the trigger does not care about.
            return Trigger.IsInterestedInThis(type);
        }
    }
}
