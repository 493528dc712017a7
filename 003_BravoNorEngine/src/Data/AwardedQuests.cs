/*
 * Holds a list of quests and a NextAvailable number. Clone builds a new holder, clones every quest
 * into a fresh list and copies NextAvailable, so edits to the copy leave the original alone.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
    public class AwardedQuests
    {
        public List<IndividualQuest> Quests = new List<IndividualQuest>();
        
        public long NextAvailable;
        
        public AwardedQuests Clone()
        {
            var quests = new AwardedQuests
            {
                Quests = new List<IndividualQuest>(),
            };
            
            foreach(var quest in Quests)
            {
                quests.Quests.Add(quest.Clone());
            }

            quests.NextAvailable = NextAvailable;

            return quests;
        }
    }
}
