using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Static definition of one card, keyed by its guid. Components are the card entity's
    /// components as defined in the card data; CardEntityFactory copies them onto every entity it
    /// makes for this card.
    /// </summary>
    public class CardData
    {
        public int Id;
        public List<string> Tags = new List<string>();
        public bool IsAquatic;
        public List<Component> Components = new List<Component>();
    }
}
