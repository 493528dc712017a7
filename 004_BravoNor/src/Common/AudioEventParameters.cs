/*
 * Holds a sound event name together with its RTPC values.
 */
using System.Collections.Generic;

namespace BravoNor.Common
{
	public class AudioEventParameters
	{
		public Dictionary<AudioRTPCList, object> RtpcValues { get; private set; }
		public string EventName { get; private set; }
		
		public AudioEventParameters(string eventName)
		{
			EventName = eventName;
			RtpcValues = new Dictionary<AudioRTPCList, object>();
		}

		public AudioEventParameters(string eventName, Dictionary<AudioRTPCList, object> rtpcValues) : this(eventName)
		{
			// Copies each entry into this instance's own dictionary, so later changes to the
			// caller's dictionary do not affect it. A null argument throws when enumerated.
			foreach (var rtpcEntry in rtpcValues)
			{
				RtpcValues.Add(rtpcEntry.Key, rtpcEntry.Value);
			}
		}
	}
}
