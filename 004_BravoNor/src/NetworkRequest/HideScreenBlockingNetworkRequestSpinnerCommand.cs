using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// Gives input back to the screens below once the blocking network request is over; the
    /// spinner itself is hidden by HideNetworkRequestSpinnerCommand.
    /// </summary>
    public class HideScreenBlockingNetworkRequestSpinnerCommand : HeroesCommand
    {
        [Inject]
        public EnableScreenInputBlockerSignal EnableScreenInputBlockerSignal { private get; set; }

        public override void Execute()
        {
            EnableScreenInputBlockerSignal.Dispatch(false);
        }
    }
}
