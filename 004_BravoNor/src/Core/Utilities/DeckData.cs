using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// A deck as card guids, one entry per copy; the superpower overrides replace the hero's own
    /// superpowers when not empty.
    /// </summary>
    public class DeckData
    {
        public string DeckName;
        public List<int> MainDeckCardIds = new List<int>();
        public List<int> SuperpowerOverrideCardIds = new List<int>();
    }
}
