/*
 * Scene view that supplies the GATS platform name as the lower-cased tracking platform string;
 * HeroesGatsClient uses it in the local file name.
 */
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
    public class HeroesGatsConfig : View, GatsConfig
    {
        [Inject] public TrackingConstants TrackingConstants { private get; set; }

        public GatsPlatforms PlatformWhenInEditor;

        public string GetPlatformName()
        {
            return TrackingConstants.GetPlatformString().ToLower();
        }
    }
}
