using System.Collections.Generic;
using BravoNor.Cheats;

namespace BravoNor.Draper
{
    /// <summary>
    /// Used only when cheats are enabled; picks between GATS override attributes and the normal
    /// aggregated attributes on each call.
    /// </summary>
    public class DraperAttributesBuilderDecider : DraperAttributesBuilderInterface
    {
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global, set by strange
        public GatsDraperAttributesBuilder GatsDraperAttributesBuilder { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global, set by strange
        public HeroesDraperAttributesBuilder HeroesDraperAttributesBuilder { private get; set; }

        [Inject(ThrottleCheats.GatsDraper)]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global, set by strange
        public ThrottleCheatEnabledProvider GatsDraperCheatEnabledProvider { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global, set by strange
        public DebugConfig DebugConfig { private get; set; }

        private bool IsInitialized;

        public Dictionary<string, string> BuildCurrentAttributes()
        {
            // The first call copies the persisted cheat state into DebugConfig; after that, the
            // debug menu toggle alone decides, so a later menu change is not overwritten here.
            if (!IsInitialized)
            {
                DebugConfig.UseGatsDraperAttributes = GatsDraperCheatEnabledProvider.ThrottleCheatEnabled;
                IsInitialized = true;
            }

            return DebugConfig.UseGatsDraperAttributes ?
                GatsDraperAttributesBuilder.BuildCurrentAttributes() : HeroesDraperAttributesBuilder.BuildCurrentAttributes();
        }
    }
}
