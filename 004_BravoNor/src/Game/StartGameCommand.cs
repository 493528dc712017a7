/*
 * Stores the RNG seed in GameConfig and logs it, then sends a StartGame play to the start-game
 * service. The command keeps itself alive until the service reports success. On success it
 * unsubscribes, dispatches GameStateUpdatedSignal and releases itself.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Core.Utilities;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartGameCommand : TimedCommand
    {
        [Inject]
        public StartGameService Service { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public MtRandom Rng { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        protected override void OnExecute()
        {
            StoreRngSeed();
            // Retain is called before subscribing so the command outlives OnExecute until
            // HandleServiceSuccess calls Release.
            Retain();
            Service.OnSuccess += HandleServiceSuccess;
            StartGame();
        }

        private void StartGame()
        {
            Play play = Instances.Acquire<Play>(true);
            play.Type = PlayType.StartGame;
            Service.Process(play);
            // The pooled play is returned right after Process, so the service must not keep a
            // reference to it past that call.
            Instances.Return(play);
        }

        private void StoreRngSeed()
        {
            GameConfig.RngSeed = Rng.GetSeed();
            Logger.LogVerbose("GAME", "Starting game with RNG seed: " + GameConfig.RngSeed);
        }

        private void HandleServiceSuccess()
        {
            // Unsubscribing first means this command reacts to only one success from the service.
            Service.OnSuccess -= HandleServiceSuccess;
            GameStateUpdatedSignal.Dispatch();
            Release();
        }
    }
}
