/*
 * Holds the challenge metadata, a one-letter faction string plus a version number, in a
 * serializable form for JsonUtility.
 */
using BravoNor.Engine;

namespace BravoNor.Social
{
    public abstract class HeroesChallengeMetadataConstants
    {
        public const string PLANT_FACTION_STRING = "P";
        public const string ZOMBIE_FACTION_STRING = "Z";

        public const int CURRENT_VERSION = 1;
    }

    [System.Serializable]
    public class HeroesChallengeMetadata
    {
        public string FactionString;

        /// <summary>
        /// New instances start at the current version, so SetFaction(Plants) followed by
        /// serialization gives {"FactionString":"P","MetadataVersion":1}.
        /// </summary>
        public int MetadataVersion = HeroesChallengeMetadataConstants.CURRENT_VERSION;

        /// <summary>
        /// Plants stores the plant constant; every other faction stores the zombie constant.
        /// </summary>
        public void SetFaction(FactionType faction)
        {
            FactionString = faction == FactionType.Plants ? HeroesChallengeMetadataConstants.PLANT_FACTION_STRING : HeroesChallengeMetadataConstants.ZOMBIE_FACTION_STRING;
        }

        /// <summary>
        /// Any string other than the plant constant, including null, reads back as Zombies.
        /// </summary>
        public FactionType GetFaction()
        {
            return FactionString == HeroesChallengeMetadataConstants.PLANT_FACTION_STRING ? FactionType.Plants : FactionType.Zombies;
        }
    }
}
