/*
 * An ICopernicus whose methods all do nothing and which keeps no state, so any metric passed to it
 * is dropped.
 */
using UnityEngine;
using System.Collections;
using LanroNix.Utilities;
using BravoNor.Multiplayer.Networking;

namespace Lanronix.Copernicus {
	public class NullCopernicus : ICopernicus {
		public NullCopernicus()
		{
		}

		public void SendMetric(string inMetricsType, Hashtable inPayload) { }
		public void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider) { }
		public void Update() { }
		public void Close() { }
	}
}
