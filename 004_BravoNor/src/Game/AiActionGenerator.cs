using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.AI.AiActions
{
    /// <summary>
    /// Queues the actions of one AI decision for the player: the candidate plays are scored (a
    /// target choice one target per action, anything else all at once) and the best is then
    /// made.
    /// </summary>
    public class AiActionGenerator
    {
        [Inject]
        public AiActionQueue Queue { private get; set; }

        [Inject]
        public AiContext Context { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        public void EnqueueAiActions(int playerId)
        {
            Context.Reset(playerId);
            if (Effects.Peek() is ChooseTargetBlockingEffect)
            {
                PoolableList<Play> plays = GameStateUtils.GetValidPlays(playerId);
                foreach (Play play in plays)
                {
                    AiSimulateAndScoreActionDescriptor scoreOne = Acquire<AiSimulateAndScoreActionDescriptor>(playerId);
                    AiContext.CopyPlay(play, scoreOne.Play);
                    Queue.EnqueueAction(scoreOne);
                    Instances.Return(play);
                }
                plays.Clear();
                Instances.Return(plays);
            }
            else
            {
                Queue.EnqueueAction(Acquire<AiScoreActionsAndStoreBestInContextDescriptor>(playerId));
            }
            Queue.EnqueueAction(Acquire<AiSimulateActionDescriptor>(playerId));
        }

        private T Acquire<T>(int playerId) where T : AiActionDescriptor
        {
            T descriptor = Instances.Acquire<T>();
            descriptor.PlayerId = playerId;
            return descriptor;
        }
    }
}
