using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Makes the AI's chosen play on the game, through the service of its kind. Should the game
    /// refuse it, the play that closes what the player is asked for (end turn, keep the hand or
    /// the superpower) is made instead, so the AI never stalls the match.
    /// </summary>
    public class AiSimulateActionExecutor : AiActionExecutor
    {
        [Inject]
        public AiContext Context { private get; set; }

        [Inject]
        public ServiceFactory ServiceFactory { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        private int PlayerId;
        private bool Done;

        public override void Initialize(AiActionDescriptor descriptor)
        {
            PlayerId = descriptor.PlayerId;
            Done = false;
        }

        public override bool IsDone()
        {
            return Done;
        }

        public override void UpdateAction()
        {
            Done = true;
            Play best = Context.GetBestPlay(PlayerId);
            if (best != null && Submit(best))
            {
                return;
            }
            PoolableList<Play> plays = GameStateUtils.GetValidPlays(PlayerId);
            if (plays.Count > 0)
            {
                Submit(plays[plays.Count - 1]);
            }
            foreach (Play play in plays)
            {
                Instances.Return(play);
            }
            plays.Clear();
            Instances.Return(plays);
        }

        public override float GetProgress()
        {
            return Done ? 1f : 0f;
        }

        private bool Submit(Play play)
        {
            Service service = ServiceFactory.GetService(play.Type);
            bool succeeded = false;
            System.Action previousSuccess = service.OnSuccess;
            System.Action<ServiceFailure> previousFailure = service.OnFailure;
            service.OnSuccess = () => succeeded = true;
            service.OnFailure = failure => succeeded = false;
            try
            {
                service.Process(play);
            }
            finally
            {
                service.OnSuccess = previousSuccess;
                service.OnFailure = previousFailure;
            }
            return succeeded;
        }
    }
}
