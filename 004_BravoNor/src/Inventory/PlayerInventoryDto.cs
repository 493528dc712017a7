using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Inventory
{
    /// <summary>
    /// Wire form of a PlayerInventory for v1/inventory/sync: the client posts its changes since the
    /// last sync, the server answers with the whole inventory. Card ids are strings because JSON
    /// object keys are.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PlayerInventoryDto
    {
        public Dictionary<string, int> Cards = new Dictionary<string, int>();
        public Dictionary<string, int> Heroes = new Dictionary<string, int>();
        public int GemsEarned;
        public int GemsPurchased;
        public int SilverAcquired;
        public int SilverSpent;
        public int Sparks;
        public long InstallDate;
        public List<PlayerInventoryPackDto> UnopenedBoosterPacks = new List<PlayerInventoryPackDto>();
        public string BatchIdentifier;
    }
}
