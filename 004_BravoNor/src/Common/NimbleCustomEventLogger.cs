/*
 * Sends a custom telemetry event, passing the event number as text and the ordered parameters as
 * numbered key pairs.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;

namespace BravoNor.Common
{
	public class NimbleCustomEventLogger : NimbleCustomEventLoggerInterface
	{
		private const string CUSTOM_NIMBLE_KEY_TYPE_VALUE = "15";

		private readonly NimbleTelemetry NimbleTelemetry;

		public NimbleCustomEventLogger( NimbleTelemetry nimbleTelemetry )
		{
			this.NimbleTelemetry = nimbleTelemetry;
		}

		public void LogEvent( int eventNumber, string eventName, string[] orderedParameters )
		{
			Dictionary<string, string> nimbleParameterData = this.BuildNimbleParameterData( orderedParameters );
			this.NimbleTelemetry.LogCustomEvent( eventNumber.ToString(), eventName, nimbleParameterData );
		}

		private Dictionary<string, string> BuildNimbleParameterData( string[] orderedParameters )
		{
			Dictionary<string, string> parameterDictionary = new Dictionary<string, string>();

			// Each parameter at index i adds keyTypeNN set to the shared constant and keyValueNN
			// set to the value, where NN is i+1 in two digits: ["a", null] gives keyType01,
			// keyValue01 "a", keyType02, keyValue02 "". The array itself must not be null.
			for ( int index = 0; index < orderedParameters.Length; index++ )
			{
				// Id number for each param has to start at 01
				string parameterKey = String.Format( "keyType{0:D2}", index + 1 );
				string parameterValue = String.Format( "keyValue{0:D2}", index + 1 );
				parameterDictionary.Add( parameterKey, CUSTOM_NIMBLE_KEY_TYPE_VALUE );
				parameterDictionary.Add( parameterValue, orderedParameters[index] ?? string.Empty );
			}

			return parameterDictionary;
		}
	}
}
