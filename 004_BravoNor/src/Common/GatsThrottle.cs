/*
 * Implements IThrottle by forwarding the initialization check and per-key sampling values to the
 * injected GATS client, with no logic of its own.
 */
using LanroNix.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Common
{
    public class GatsThrottle : IThrottle
    {
        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        public GatsThrottle()
        {
        }

        public bool IsInitialized()
        {
            return GatsClient.IsInitialized();
        }

        public double GetSamplingValueFor(string key)
        {
            return GatsClient.GetSamplingValueFor(key);
        }
    }
}
