using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// Blocks input to the screens below while a network request that the player must wait for is
    /// running; the spinner itself is shown by ShowNetworkRequestSpinnerCommand.
    /// </summary>
    public class ShowScreenBlockingNetworkRequestSpinnerCommand : HeroesCommand
    {
        [Inject]
        public EnableScreenInputBlockerSignal EnableScreenInputBlockerSignal { private get; set; }

        public override void Execute()
        {
            EnableScreenInputBlockerSignal.Dispatch(true);
        }
    }
}
