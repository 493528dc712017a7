/*
 * Holds one conflicting profile for the identity reconciliation flow: its place in the list of
 * conflicting ids, its persona id, last-played and cards-collected text, a display name, and a
 * corrupt flag. Fields are filled through the constructors and setters. The index has no setter,
 * so it keeps the value given at construction. The controller's copies keep that index, and
 * SetSelectedIdentity compares it to decide which row to highlight.
 */
namespace IxlaRia
{
    public class IdentityData
    {
        /// <summary>
        /// Position of this profile in the ids array passed to InitiateIdentityReconciliationFlow,
        /// or -1 from the parameterless constructor.
        /// </summary>
        private int index;
        private string personaID;
        private string lastPlayed;
        private string cardsCollected;
        private string displayName;
        /// <summary>
        /// Read by PruneCorruptedEntries, which drops every entry with this flag set before the
        /// screen is shown.
        /// </summary>
        public bool isDataCorrupt;

        #region Constructors
        /// <summary>
        /// Index -1 marks an entry not tied to any slot, and the strings start empty instead of
        /// null.
        /// </summary>
        public IdentityData()
        {
            this.index = -1;
            this.personaID = string.Empty;
            this.lastPlayed = string.Empty;
            this.cardsCollected = string.Empty;
            this.displayName = string.Empty;
            this.isDataCorrupt = false;
        }

        public IdentityData(int index, string pid)
        {
            this.index = index;
            this.personaID = pid;
            this.lastPlayed = string.Empty;
            this.cardsCollected = string.Empty;
            this.displayName = string.Empty;
            this.isDataCorrupt = false;
        }

        public IdentityData(int index, string pid, string lastPlayed, string cardsCollected)
        {
            this.index = index;
            this.personaID = pid;
            this.lastPlayed = lastPlayed;
            this.cardsCollected = cardsCollected;
            this.displayName = string.Empty;
            this.isDataCorrupt = false;
        }

        /// <summary>
        /// Copies every field except isDataCorrupt, which is reset to false, so a copy of a corrupt
        /// entry is not marked corrupt.
        /// </summary>
        public IdentityData(IdentityData data)
        {
            this.index = data.index;
            this.personaID = data.personaID;
            this.lastPlayed = data.lastPlayed;
            this.cardsCollected = data.cardsCollected;
            this.displayName = data.displayName;
            this.isDataCorrupt = false;
        }
        #endregion
        public int GetIndex()
        {
            return this.index;
        }

        public string GetPersonaID()
        {
            return this.personaID;
        }

        public string GetLastPlayed()
        {
            return this.lastPlayed;
        }

        public string GetCardsCollected()
        {
            return this.cardsCollected;
        }

        public string GetDisplayName()
        {
            return this.displayName;
        }

        public void SetPersonaID(string personaID)
        {
            this.personaID = personaID;
        }

        public void SetLastPlayed(string lastPlayed)
        {
            this.lastPlayed = lastPlayed;
        }

        public void SetCardsCollected(string cardsCollected)
        {
            this.cardsCollected = cardsCollected;
        }

        public void SetDisplayName(string displayName)
        {
            this.displayName = displayName;
        }
    }
}
