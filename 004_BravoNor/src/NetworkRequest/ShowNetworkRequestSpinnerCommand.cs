using BravoNor.Application;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// Shows the network request spinner (its mediator listens for the signal).
    /// </summary>
    public class ShowNetworkRequestSpinnerCommand : HeroesCommand
    {
        [Inject]
        public ShowNetworkRequestSpinnerSignal ShowNetworkRequestSpinnerSignal { private get; set; }

        public override void Execute()
        {
            ShowNetworkRequestSpinnerSignal.Dispatch();
        }
    }
}
