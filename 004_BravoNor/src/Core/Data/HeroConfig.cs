using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
    /// <summary>
    /// A hero: its faction, its card colours (flags), its superpower cards (one entry per copy) and
    /// the art and text keys it shows with.
    /// </summary>
    public class HeroConfig
    {
        public string Guid;
        public FactionType Faction;
        public string AssetId;
        public CardColor Colors;
        public List<int> SuperpowerCardIds = new List<int>();
        public string DescriptionLocTag;
    }
}
