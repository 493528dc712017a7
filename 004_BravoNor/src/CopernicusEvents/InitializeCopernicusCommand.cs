/*
 * Sets up the metrics client with the Copernicus component as its owning behaviour, then hands the
 * client to the component. This order means the component's per-frame Update only ever reaches an
 * initialized client.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.CopernicusEvents
{
    public class InitializeCopernicusSignal : strange.extensions.signal.impl.Signal { }

    public class InitializeCopernicusCommand : TimedCommand
    {
        [Inject] public HeroesCopernicusComponent HeroesCopernicusComponent { private get; set; }
        [Inject] public CopernicusClient CopernicusClient { private get; set; }

        protected override void OnExecute()
        {
            CopernicusClient.Initialize(HeroesCopernicusComponent);
            HeroesCopernicusComponent.SetCopernicusClient(CopernicusClient);
        }
    }
}
