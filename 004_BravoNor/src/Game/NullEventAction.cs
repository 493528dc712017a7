/*
 * No-op animation-event action: each create method returns a new NullEffectAnimation, and
 * HandleEnd and Preload do nothing.
 */
namespace BravoNor.Game
{
    public class NullEventAction : AnimationEventAction
    {
        public bool HasBeenActivated { get; private set; }
        public AnimationEventData EventData { get; set; }

        public EffectAnimation CreateAnimationForRequiredEvent()
        {
            return CreateAnimationForEventId( -1 );
        }

        /// <summary>
        /// Still records activation, as the other actions do, even though the animation it returns
        /// is empty.
        /// </summary>
        public EffectAnimation CreateAnimationForEventId(int eventId)
        {
            HasBeenActivated = true;
            return new NullEffectAnimation();
        }

        public EffectAnimation CreateTargetReactionAnimation(AnimationEventType eventType)
        {
            return new NullEffectAnimation();
        }

        public EffectAnimation CreateExtraTargetReactionAnimation()
        {
            return new NullEffectAnimation();
        }
        
        public EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType)
        {
            return new NullEffectAnimation();
        }

        public void HandleEnd()
        {            
        }

        public void Preload()
        {
        }
    }
}
