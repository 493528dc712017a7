/*
 * Fills the test start binding with a fake identity, the main-thread router and copied strings,
 * then resource loaders and asset preparation, and ends by showing the test game screen.
 */
using BravoNor.Common;

namespace BravoNor.Application
{
    public static class AppTestStartBinder
    {
        public static void BindStartSequence(strange.extensions.command.api.ICommandBinding startBinding)
        {
            startBinding.To<SetFakeIdentityCommand>()
                .To<InitializeMainThreadActionRouterCommand>()
                .To<CopyLocalizedStringsCommand>();

            AppStartBinder.BindResourceLoaderInitCommands(startBinding);
            AppStartBinder.BindGameRequiredAssetPreparationCommands(startBinding);
            startBinding.To<ShowGameTestScreenCommand>();
        }
    }
}
