/*
 * Turns an effect animation into audio event parameters through the injected factory and posts
 * them to the sound manager. A null result means no sound.
 */
using UnityEngine;
using BravoNor;
using BravoNor.Engine.Components;
using BravoNor.Game;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
	public class SoundEventExecutor
	{
		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }

		[Inject]
		public AudioEventParametersFactory AudioEventParametersFactory { private get; set; }

		public SoundEventExecutor ()
		{
		}

		public virtual void Execute (EffectAnimation animation)
		{
			AudioEventParameters parameters = GetAudioEventParameters (animation);

			// The factory gives null for animations it has no parameters for, and those are
			// skipped.
			if (parameters != null) {
                SoundManager.PostAudioEvent (parameters);
            }
		}

		private AudioEventParameters GetAudioEventParameters (EffectAnimation animation)
		{
			return AudioEventParametersFactory.CreateAudioEventParameters (animation);
		}
	}
}
