using System.Collections;

namespace Lanronix.Copernicus
{
	/// <summary>
	/// The metrics client: metrics are queued and sent in the background of Update.
	/// </summary>
	public interface ICopernicus
	{
		void SendMetric(string inMetricsType, Hashtable inPayload);

		void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider);

		void Update();

		void Close();
	}
}
