namespace BravoNor.Identity
{
    /// <summary>
    /// One persona's saved data as shown on the reconciliation screen: its place in the persona
    /// list, its id, when it last played and how many cards it has collected.
    /// </summary>
    public class IdentityDataSetEntry
    {
        public int Index;
        public string PersonaID;
        public string LastPlayed;
        public string CardsCollected;
    }
}
