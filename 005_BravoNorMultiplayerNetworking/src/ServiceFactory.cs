using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.injector.api;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Gives the game service bound in the context for a kind of play.
    /// </summary>
    public class ServiceFactory
    {
        /// <summary>
        /// SelectTarget and SelectRandomTarget share one service. A play type without an entry here
        /// makes GetService throw.
        /// </summary>
        static readonly Dictionary<PlayType, Type> ServiceTypes = new Dictionary<PlayType, Type>
        {
            { PlayType.StartGame, typeof(StartGameService) },
            { PlayType.PlayCard, typeof(PlayCardService) },
            { PlayType.EndTurn, typeof(EndTurnService) },
            { PlayType.SelectTarget, typeof(SelectTargetService) },
            { PlayType.SelectRandomTarget, typeof(SelectTargetService) },
            { PlayType.KeepSuperBlock, typeof(EndSuperblockService) },
            { PlayType.PlaySuperBlock, typeof(PlaySuperblockCardService) },
            { PlayType.Mulligan, typeof(MulliganService) },
            { PlayType.EndMulligan, typeof(EndMulliganService) },
            { PlayType.Concede, typeof(ConcedeService) },
            { PlayType.ForceEndTurn, typeof(ForceEndTurnService) },
            { PlayType.HorribleFailure, typeof(HorribleFailureService) }
        };

        [Inject]
        public IInjectionBinder InjectionBinder { private get; set; }

        /// <summary>
        /// Throws for a play type no service handles (None).
        /// </summary>
        public virtual Service GetService(PlayType playType)
        {
            Type serviceType;
            if (!ServiceTypes.TryGetValue(playType, out serviceType))
            {
                throw new ArgumentOutOfRangeException("playType", playType, "no game service handles this play");
            }
            // The binder is asked on every call, so whether one instance is reused depends on the
            // binding. A bound object that is not a Service throws on the cast.
            return (Service)InjectionBinder.GetInstance(serviceType);
        }
    }
}
