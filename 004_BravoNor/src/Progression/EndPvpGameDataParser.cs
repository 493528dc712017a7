/*
 * Converts an end-of-game JSON response into PvpData and optional rank-up and tier-up Rewards.
 * Populate overwrites all three properties on each call, so they always describe the most recent
 * response only.
 */
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.GameOver;


namespace BravoNor.Progression
{
    public class EndPvpGameDataParser
    {
        public Rewards RankUpRewards { get; private set; }
        public Rewards TierUpRewards { get; private set; }
        public PvpData PvpData { get; private set; }


        private readonly JsonClassDeserializationWrapper Deserializer;

        public EndPvpGameDataParser(JsonClassDeserializationWrapper deserializer)
        {
            Deserializer = deserializer;
        }

        public void Populate(string winGameResponse)
        {
            // The wrapper is asked for an EndGameData and its result is cast, so a different
            // returned type throws here.
            var endGameData = (EndGameData)Deserializer.Deserialize(typeof(EndGameData), winGameResponse);
            PvpData = endGameData.pvpData;

            // Both rewards are cleared before the null checks, so a response without a reward
            // cannot leave a previous call's reward in place.
            RankUpRewards = null;
            if (endGameData.rankUpReward != null)
            {
                // Packs is the deserialized list itself, not a copy, so changes through Rewards
                // are also seen through the parsed data.
                RankUpRewards = new Rewards
                {
                    Gems = endGameData.rankUpReward.gemsAwarded,
                    Silver = endGameData.rankUpReward.silverAwarded,
                    Packs = endGameData.rankUpReward.packsAwarded
                };
            }

            TierUpRewards = null;
            if (endGameData.tierUpReward != null)
            {
                TierUpRewards = new Rewards
                {
                    Gems = endGameData.tierUpReward.gemsAwarded,
                    Silver = endGameData.tierUpReward.silverAwarded,
                    Packs = endGameData.tierUpReward.packsAwarded
                };
            }
        }
    }
}
