/*
 * Declares an action tied to an animation event. It carries settable AnimationEventData and
 * reports whether it has been activated. It creates effect animations by required event, by event
 * id, or by event type. It also offers Preload and HandleEnd steps.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public interface AnimationEventAction
    {
        bool HasBeenActivated { get; }

        AnimationEventData EventData { get; set; }

        EffectAnimation CreateAnimationForRequiredEvent();

        EffectAnimation CreateAnimationForEventId(int eventId);

        EffectAnimation CreateTargetReactionAnimation(AnimationEventType eventType);

        EffectAnimation CreateExtraTargetReactionAnimation();

        EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType);

        void HandleEnd();

        void Preload();
    }
}
