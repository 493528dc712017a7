/*
 * Picks a sound event name builder from the runtime type of an effect animation. It checks four
 * animation types in order and returns null for any other type.
 */
using BravoNor;
using BravoNor.Game;
using Assets.Scripts.Game;

namespace BravoNor.Common
{
	public class SoundEventNameBuilderFactory
	{
		public SoundEventNameBuilderFactory ()
		{
		}

		public virtual SoundEventNameBuilder CreateBuilder (EffectAnimation effectAnimation)
		{
			// Only the phase indicator builder needs the animation itself, so that case uses an as
			// cast. The other builders take no arguments.
			UpdatePhaseIndicatorEffectAnimation updatePhaseIndicatorAnimation = effectAnimation as UpdatePhaseIndicatorEffectAnimation;
			if (updatePhaseIndicatorAnimation != null) {
				return new SetGamePhaseIndicatorSoundEventNameBuilder (updatePhaseIndicatorAnimation);
			}

			if (effectAnimation is LaneCombatStartEffectAnimation) {
				return new StartNewLaneCombatSoundEventNameBuilder ();
			}

			if (effectAnimation is DeductSunAnimation) {
				return new DeductSunAnimationSoundEventNameBuilder ();
			}

			if (effectAnimation is SetAvailableSunAnimation) {
				return new SetAvailableSunAnimationSoundEventNameBuilder ();
			}

			// Callers must handle null, which means this animation has no named sound.
			return null;
		}
	}
}
