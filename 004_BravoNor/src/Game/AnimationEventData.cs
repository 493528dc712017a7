/*
 * Carries one animation event: its type, numeric id and target-reaction flag.
 */
namespace BravoNor.Game
{
    public class AnimationEventData
    {
        public AnimationEventType EventType;
        public int EventId;
        public bool ApplyTargetReaction;
    }
}
