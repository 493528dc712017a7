/*
 * Data for a hero reward choice: candidate hero ids, the chosen id and an FTUE flag.
 */
using System.Collections.Generic;

namespace BravoNor.HeroReward
{
    public class HeroRewardChoiceConfig
    {
        
        public List<string> HeroIds;
        public string SelectedHeroId;
        public bool IsFTUE = false;
    }
}
