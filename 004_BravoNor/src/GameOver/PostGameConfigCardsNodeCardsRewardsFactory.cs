/*
 * Looks up reward card ids from PackDataModel for the node's single RewardPackId. A win gets the
 * whole list. A loss gets only the first id, or -1 when the list is empty.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Data;

namespace BravoNor.GameOver
{
    public class PostGameConfigCardsNodeCardsRewardsFactory : NodeCardRewardsFactory
    {
        [Inject] public PackDataModel PackDataModel { private get; set; }

        public List<int> CardIdsForWin(NodeConfig nodeConfig)
        {
            return PackDataModel.GetRewards(nodeConfig.PostGameConfig.RewardPackId);
        }

        public int CardIdForLoss(NodeConfig nodeConfig)
        {
            var cardIds = PackDataModel.GetRewards(nodeConfig.PostGameConfig.RewardPackId);
            return cardIds.Count > 0 ? cardIds[0] : -1;
        }
    }
}
