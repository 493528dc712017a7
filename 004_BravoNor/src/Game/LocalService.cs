using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// A game service that applies plays to the engine of this client: a play is checked
    /// against the effect the queue waits on, turned into effects at the front of the queue, and
    /// the queue is run until it waits again.
    /// </summary>
    public abstract class LocalService : BaseService
    {
        [Inject]
        public EffectCollection Effects { protected get; set; }

        [Inject]
        public EffectCollectionProcessor Processor { protected get; set; }

        [Inject]
        public InstanceManager Instances { protected get; set; }

        [Inject]
        public EntityModel Model { protected get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { protected get; set; }

        [Inject]
        public FailReasonModel FailReasonModel { protected get; set; }

        public override void Process(Play play)
        {
            if (GameStateUtils.IsGameOver())
            {
                Fail(ServiceFailure.GameAlreadyOver);
                return;
            }
            if (Effects.Peek() == null)
            {
                Fail(ServiceFailure.NoBlockingEffect);
                return;
            }

            ServiceFailure failure = Apply(play);
            if (failure != ServiceFailure.DidNotFail)
            {
                Fail(failure);
                return;
            }
            Processor.ProcessEffects(Effects);
            FailReasonModel.FailureReasons.Clear();
            DispatchSuccessDelegate();
        }

        /// <summary>
        /// Checks the play and queues what it does; DidNotFail when it may go ahead.
        /// </summary>
        protected abstract ServiceFailure Apply(Play play);

        /// <summary>
        /// The front effect when it waits on the player in a phase of the given kind.
        /// </summary>
        protected T GetBlockingEffectFor<T>(int playerId, out ServiceFailure failure) where T : Effect
        {
            Effect front = Effects.Peek();
            T blocking = front as T;
            if (blocking == null)
            {
                failure = ServiceFailure.NoBlockingEffect;
                return null;
            }
            if (front.TargetId != playerId)
            {
                failure = ServiceFailure.WrongPlayer;
                return null;
            }
            failure = ServiceFailure.DidNotFail;
            return blocking;
        }

        private void Fail(ServiceFailure failure)
        {
            FailReasonModel.FailureReasons.Clear();
            FailReasonModel.FailureReasons.Add(failure);
            DispatchFailureDelegate(failure);
        }
    }
}
