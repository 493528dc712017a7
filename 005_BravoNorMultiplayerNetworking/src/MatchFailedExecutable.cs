/*
 * Ends a failed matchmaking attempt. It resets the deck validation counter, which also withdraws
 * any queued find-match sync action, and reports a make-match error with an empty
 * ServerErrorResponseDto.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchFailedExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public MatchmakingStateUpdateHandler MatchMakingState { private get; set; }

        [Inject]
        public DeckValidationFailCounter BeanCounter { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public virtual void Execute()
        {
            BeanCounter.Reset();
            MatchMakingState.HandleMakeMatchError(new ServerErrorResponseDto());
        }
    }
}
