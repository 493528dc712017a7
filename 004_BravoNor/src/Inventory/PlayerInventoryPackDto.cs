using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Inventory
{
    /// <summary>
    /// Wire form of an unopened pack: its type and the card and hero ids it holds.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PlayerInventoryPackDto
    {
        public string PackTypeId;
        public List<string> CardIds = new List<string>();
        public List<string> HeroIds = new List<string>();
    }
}
