/*
 * Builds the sound event for an effect animation using two injected builder factories. The event
 * name comes from a name builder and the RTPC values come from a parameters builder.
 */
using System.Collections.Generic;
using BravoNor.Game;

namespace BravoNor.Common
{
	public class AudioEventParametersFactory
	{
		[Inject] public SoundEventNameBuilderFactory SoundEventNameBuilderFactory { private get; set; }
		[Inject] public SoundEventParametersBuilderFactory SoundEventParametersBuilderFactory { private get; set; }
		
		public virtual AudioEventParameters CreateAudioEventParameters(EffectAnimation animation)
		{
			var eventName = GetAudioEventName(animation);
			// With no name builder there is no event, so callers must handle a null result.
			if (eventName == null)
			{
				return null;
			}

			var rtpcParameters = GetRtpcParameters(animation);

			var audioEventParameters = new AudioEventParameters(eventName, rtpcParameters);
			return audioEventParameters;
		}

		private string GetAudioEventName(EffectAnimation animation)
		{
			var soundEventNameBuilder = SoundEventNameBuilderFactory.CreateBuilder(animation);

			if (soundEventNameBuilder == null)
			{
				return null;
			}
			
			return soundEventNameBuilder.EventName;
		}

		private Dictionary<AudioRTPCList, object> GetRtpcParameters(EffectAnimation animation)
		{
			var soundEventParametersBuilder = SoundEventParametersBuilderFactory.CreateBuilder(animation);
			
			// A missing builder or a null Parameters both fall back to an empty dictionary, so the
			// constructor below never receives null.
			if (soundEventParametersBuilder != null && soundEventParametersBuilder.Parameters != null)
			{
				return soundEventParametersBuilder.Parameters;
			}
			
			return new Dictionary<AudioRTPCList, object>();
		}
	}
}
