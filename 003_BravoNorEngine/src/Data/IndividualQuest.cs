using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    /// <summary>
    /// A quest with its reward, progress and claim token.
    /// </summary>
    public class IndividualQuest
    {
        public string Id;
        public QuestReward Rewards = new QuestReward();
        public List<int> Progress = new List<int>();
        public string ClaimToken;
        
        /// <summary>
        /// The clone does not copy Progress; the new instance starts with an empty progress list.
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
            };
        }
    }
}
