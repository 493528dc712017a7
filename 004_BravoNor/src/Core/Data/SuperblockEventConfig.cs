using BravoNor.Engine;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// A scripted superblock: the faction draws the given card on a turn.
    /// </summary>
    public class SuperblockEventConfig : GameEventConfig
    {
        public int TurnNumber;
        public FactionType Faction;
        public int CardToDrawId;
    }
}
