using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// A game service of a PvP match: the play is applied by the local service of the same kind
    /// and, once that succeeds, a play of the local player is sent to the opponent. Plays of the
    /// opponent, received from the server, are applied without being sent back.
    /// </summary>
    public abstract class RemoteService<TLocal> : BaseService where TLocal : BaseService, new()
    {
        [Inject] public PvPGameConnector Connector { private get; set; }
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public IInjectionBinder InjectionBinder { private get; set; }

        readonly string MessageType;
        TLocal Local;
        byte[] PendingSend;

        protected RemoteService(string messageType)
        {
            MessageType = messageType;
        }

        [PostConstruct]
        public void CreateLocalService()
        {
            Local = new TLocal();
            InjectionBinder.injector.Inject(Local);
            Local.OnSuccess = HandleLocalSuccess;
            Local.OnFailure = HandleLocalFailure;
        }

        /// <summary>
        /// The play is serialized before it is handed on, since the caller returns it to its pool
        /// once Process returns.
        /// </summary>
        public override void Process(Play play)
        {
            PendingSend = play.PlayerId == GameModel.LocalPlayerId
                ? SerializationPlatform.Serialize(new GameCommandDto { Play = play })
                : null;
            Local.Process(play);
        }

        void HandleLocalSuccess()
        {
            if (PendingSend != null)
            {
                var bytes = PendingSend;
                PendingSend = null;
                Connector.Send(MessageType, bytes);
            }
            DispatchSuccessDelegate();
        }

        void HandleLocalFailure(ServiceFailure reason)
        {
            PendingSend = null;
            DispatchFailureDelegate(reason);
        }
    }
}
