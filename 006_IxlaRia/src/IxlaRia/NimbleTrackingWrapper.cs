using System;
using System.Collections.Generic;

// imports
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class NimbleTrackingWrapper : NimbleTracking 
	{
		private readonly NimbleBridge_Tracking NimbleBridgeTracking;

		public NimbleTrackingWrapper()
		{
			NimbleBridgeTracking = NimbleBridge_Tracking.GetComponent();
		}

		// send event to Nimble with an official GA/DAU event type
		public void LogEvent(string type, Dictionary<string, string> parameters)
		{
			NimbleBridgeTracking.LogEvent(type, parameters);
		}

		// Used for events not supported by Nimble reporting infrastructure
		// The event data is sent as a custom tracking event and not processed by Nimble
		// This method sets eventType to the type of the event and eventName to be a name you can use in the tracking server after
		public void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters)
		{
			// Writes into the caller's dictionary, which must be non-null and writable; existing
			// eventType and eventName entries are overwritten.
			parameters["eventType"] = type;
			parameters["eventName"] = eventName;
			NimbleBridgeTracking.LogEvent("SYNERGYTRACKING::CUSTOM", parameters);
		}

		/// <summary>
		/// Numbers keys from 1 with two digits: three values give keyType01..keyType03 and
		/// keyValue01..keyValue03.
		/// </summary>
		public Dictionary<string, string> BuildNimbleParameterData(string[] orderedParameters)
		{
			Dictionary<string, string> nimbleParameters = new Dictionary<string, string>();
			for (int i = 0; i < orderedParameters.Length; i++)
			{
				string nimbleKeyType = string.Format("keyType{0:D2}", i + 1);
				string nimbleKeyValue = string.Format("keyValue{0:D2}", i + 1);
				int KEY_TYPE_STRING = 15;
				nimbleParameters.Add(nimbleKeyType, KEY_TYPE_STRING.ToString());
				// Null values become empty strings.
				nimbleParameters.Add(nimbleKeyValue, orderedParameters[i] ?? String.Empty);
			}
			return nimbleParameters;
		}
	}
}
