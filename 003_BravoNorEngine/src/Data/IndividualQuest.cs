/*
 * Data for one quest: an Id, a reward, progress counters and a claim token, plus a Clone whose
 * copy shares no mutable object with the original.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    public class IndividualQuest
    {
        public string Id;
        public QuestReward Rewards = new QuestReward();
        public List<int> Progress = new List<int>();
        public string ClaimToken;
        
        /// <summary>
        /// The clone copies Progress into a list of its own.
        /// </summary>
        public IndividualQuest Clone()
        {
            var rewardId = Id;
            var rewardToken = ClaimToken;
            return new IndividualQuest()
            {
                Id = rewardId,
                ClaimToken = rewardToken,
                Rewards = Rewards.Clone(),
                Progress = new List<int>(Progress),
            };
        }
    }
}
