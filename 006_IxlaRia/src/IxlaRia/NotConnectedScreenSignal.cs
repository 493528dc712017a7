/*
 * Declares a parameterless signal and a command that loads the NETWORK_NOT_AVAILABLE_PREFAB screen
 * through IScreenLoader and discards the returned view.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ShowNetworkNotAvailableScreenSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class ShowNetworkNotAvailableScreenCommand : Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            this.ScreenLoader.LoadScreenView<NameEntryView>(GlobalValues.NETWORK_NOT_AVAILABLE_PREFAB);
        }
    }
}
