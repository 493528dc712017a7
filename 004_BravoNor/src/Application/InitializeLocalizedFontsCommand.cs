/*
 * Initializes LocalizedFontProvider with the language names listed in the
 * Localization/ValidLanguages resource list asset, which ResourceLoader loads when the command
 * executes.
 */
using BravoNor.Game;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Application {
    public class InitializeLocalizedFontsCommand : TimedCommand {
        const string VALID_LANGAUGES_ASSET = "Localization/ValidLanguages";

        [Inject]
        public LocalizedFontProvider LocalizedFontProvider { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        protected override void OnExecute () {
            LocalizedFontProvider.Init(GetValidLanguages());
        }

        string[] GetValidLanguages () {
            // The asset's ResourceNames are copied into an array in their stored order.
            var validLanguageList = ResourceLoader.LoadResource<ResourceListAsset>(VALID_LANGAUGES_ASSET);
            return validLanguageList.ResourceNames.ToArray();
        }
    }
}
