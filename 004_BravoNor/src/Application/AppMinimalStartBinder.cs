/*
 * Fills a start binding for the minimal scene. It runs resource loader setup, a fake identity and
 * GATS initialisation, then the asset bundle and card data preparation, and finally localized
 * strings and feature toggles.
 */
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.Application
{
    public static class AppMinimalStartBinder
    {
        public static void BindStartSequence(strange.extensions.command.api.ICommandBinding startBinding)
        {
            AppStartBinder.BindResourceLoaderInitCommands(startBinding);
            
            startBinding.To<SetFakeIdentityCommand>()
                .To<InitializeMainThreadActionRouterCommand>()
                .To<CopyLocalizedStringsCommand>()
                .To<CopyGatsDefaultLocalFileCommand>()
                .To<InitializeGatsCommand>();

            // This adds either the editor manifest or the download commands, followed by pack and
            // card loading.
            AppStartBinder.BindGameRequiredAssetPreparationCommands(startBinding);
            startBinding.To<InitializeLocalizedStringsCommand>()
                .To<LoadFeatureTogglesCommand>();
        }
    }
}
