/*
 * Chooses the metrics client to create.
 */
using LanroNix.Utilities;
using Lanronix.Copernicus;

namespace BravoNor.Common
{
    public class CopernicusFactory
    {
        public CopernicusFactory()
        {
        }

        public virtual ICopernicus CreateCopernicus(
            UnityEngine.MonoBehaviour parent,
            IThrottleProvider throttleProvider,
            string metricsServiceUrl,
            string product,
            string platform,
            string productVersion,
            string metricsVersion,
            string deviceId,
            ILog logger,
            bool sharingEnabled,
            IPersistor persistor,
            SamplingKeyProvider samplingKeyProvider)
        {
            // With sharing enabled, a full Copernicus client gets the remaining arguments in
            // order. Otherwise a NullCopernicus is returned, so callers can use the result in both
            // cases without a null check. The method is virtual, so the choice can be overridden.
            if (sharingEnabled)
            {
                return new Copernicus(
                    parent,
                    throttleProvider,
                    metricsServiceUrl, 
                    product,
                    platform,
                    productVersion,
                    metricsVersion,
                    deviceId,
                    logger,
                    persistor,
                    samplingKeyProvider);
            }

            return new NullCopernicus();
        }
    }
}
