/*
 * Sends an end-mulligan play for the injected player to EndMulliganService. The command stays
 * retained until the service reports success or failure. Both handlers unsubscribe and release it,
 * and only success dispatches GameStateUpdatedSignal.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
    public class EndMulliganCommand : HeroesCommand
    {
        [Inject]
        public EndMulliganService EndMulliganService { private get; set; }
    
        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }
    
        [Inject]
        public int PlayerIdToMulligan { private get; set; }
    
        [Inject]
        public InstanceManager Instances { private get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive until a service callback calls Release.
            Retain();
            // Handlers are attached before Process runs, so a callback raised during Process is
            // still caught.
            EndMulliganService.OnSuccess += HandleServiceSuccess;
            EndMulliganService.OnFailure += HandleServiceFailure;
        
            EndMulligan();
        }

        private void EndMulligan()
        {
            Play endMulliganPlay = Instances.Acquire<Play>(true);
            endMulliganPlay.Type = PlayType.EndMulligan;
            endMulliganPlay.PlayerId = PlayerIdToMulligan;

            EndMulliganService.Process(endMulliganPlay);
            // The pooled play goes back to the pool right after Process, so it is valid only
            // during that call.
            Instances.Return(endMulliganPlay);
        }
    
        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            // On failure there is no state-update dispatch; the command just detaches and
            // releases.
            RemoveServiceHandlers();
            Release();
        }

        private void HandleServiceSuccess()
        {
            RemoveServiceHandlers();
            GameStateUpdatedSignal.Dispatch();
            Release();
        }

        private void RemoveServiceHandlers()
        {
            EndMulliganService.OnSuccess -= HandleServiceSuccess;
            EndMulliganService.OnFailure -= HandleServiceFailure;
        }
    }
}
