namespace Lanronix.Copernicus
{
	/// <summary>
	/// The player's sampling key (0 to 1): a metric is sent when the key is below the metric's
	/// sampling value.
	/// </summary>
	public interface SamplingKeyProvider
	{
		double GetSamplingKey();
	}
}
