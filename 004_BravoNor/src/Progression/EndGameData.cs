/*
 * Fields that EndPvpGameDataParser deserializes an end-of-PvP-game response into. A null reward
 * object there becomes a null Rewards.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;


namespace BravoNor.Progression
{
    public class EndGameData
    {
        public PvpData pvpData;
        public EndGameRewardsData rankUpReward;
        public EndGameRewardsData tierUpReward;
    }

    public class EndGameRewardsData
    {
        public int gemsAwarded;
        public int silverAwarded;
        public List<UnopenedBoosterPack> packsAwarded;
    }
}
