/*
 * Serializable description of one card entry: ids, faction and copy count.
 */
using FullSerializer;
using BravoNor.Engine;
using System;

namespace BravoNor.Game
{
    [Serializable]
    public class CardEntry
    {
        public string Guid;
        /// <summary>
        /// Excluded from FullSerializer output.
        /// </summary>
        [fsIgnore]
        public string Filter;
        public FactionType Faction = FactionType.All;
        public int CardGuid = -1;
        public int NumCopies = 1;
    }
}
