/*
 * Builds a two-step sequence from an animation event action: the particle animation for the event
 * type first, then the target reaction animation when the event data asks for one.
 */
namespace BravoNor.Game
{
	public class EventActionSequencedEffectAnimation : SequencedEffectAnimation
	{
		#region Properties
		private AnimationEventAction AnimationEventAction;
		#endregion

		#region Methods
		public void SetAnimationEventAction(AnimationEventAction animationEventAction)
		{
			AnimationEventAction = animationEventAction;
			EffectAnimation animation = AnimationEventAction.RetrieveFactoryAndCreateParticle(AnimationEventAction.EventData.EventType);
			AddAnimation(animation);
			if (AnimationEventAction.EventData.ApplyTargetReaction)
			{
				EffectAnimation reaction = AnimationEventAction.CreateTargetReactionAnimation(AnimationEventAction.EventData.EventType);
				AddAnimation(reaction);
			}
			else
			{
				// Make sure we still run the extra target reaction if any.
				EffectAnimation extraReaction = AnimationEventAction.CreateExtraTargetReactionAnimation();
				AddAnimation(extraReaction);
			}
		}
		#endregion
	}
}
