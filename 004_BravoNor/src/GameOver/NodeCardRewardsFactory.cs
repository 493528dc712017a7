/*
 * Picks card ids for a node: a list for a win and a single id for a loss.
 */
using System.Collections.Generic;

using BravoNor.Core.Data;

namespace BravoNor.GameOver
{
    public interface NodeCardRewardsFactory
    {
        List<int> CardIdsForWin(NodeConfig nodeConfig);
        int CardIdForLoss(NodeConfig nodeconfig);
    }
}
