using BravoNor.Application;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// Hides the network request spinner (its mediator listens for the signal).
    /// </summary>
    public class HideNetworkRequestSpinnerCommand : HeroesCommand
    {
        [Inject]
        public HideNetworkRequestSpinnerSignal HideNetworkRequestSpinnerSignal { private get; set; }

        public override void Execute()
        {
            HideNetworkRequestSpinnerSignal.Dispatch();
        }
    }
}
