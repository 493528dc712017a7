/*
 * Builds a Rewards value from the game-over request; GameOverRewardsPersister takes the same
 * request type.
 */
using BravoNor.Core;
using BravoNor.Engine;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Core.Data;
using BravoNor.LocalDataStore;

namespace BravoNor.GameOver
{
    public interface GameOverRewardsGenerator
    {
        Rewards GenerateRewards(GameOverCoordinationRequest request);
    }
}
