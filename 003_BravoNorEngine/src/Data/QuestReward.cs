/*
 * A quest's gem reward; Clone returns a new object with the same gem count.
 */
namespace BravoNor.Engine.Data
{
    public class QuestReward
    {
        public int gems;
        
        public QuestReward Clone()
        {
            var gemsLocal = gems;
            return new QuestReward
            {
                gems = gemsLocal,
            };
        }
    }
}
