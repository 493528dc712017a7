using System.Collections.Generic;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// The lanes of the board, in order, the board-ability cards and the board art of each side.
    /// </summary>
    public class BoardConfig
    {
        public List<LaneEntry> LaneEntries = new List<LaneEntry>();
        public List<int> BoardAbilities = new List<int>();
        public string PlantsBoardName;
        public string ZombiesBoardName;
    }
}
