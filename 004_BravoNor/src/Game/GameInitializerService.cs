using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Builds the opening state of a match (players, decks, heroes, lanes) from both players'
    /// selections and the node.
    /// </summary>
    public interface GameInitializerService
    {
        event Action<GameInitializationData> OnSuccess;

        event Action OnFailure;

        void InitializeGame(PlayerSelectionData player, PlayerSelectionData opponent, string nodeId);
    }
}
