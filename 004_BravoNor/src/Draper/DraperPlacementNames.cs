namespace BravoNor.Draper
{
    // The names in this file represent the supported placement names on the Draper server.
    // Do NOT modifiy these without understanding ALL of the consequences, as modifying these
    // could break Nimble's ability to track ad properly. You MUST consult with the design team BEFORE
    // modifying anything in this file.

    public class DraperPlacementNames
    {
        /// <summary>
        /// These values are exact server placement IDs. Constant names differ from some values, for
        /// example PostPveGameInterstitial maps to "postGameInterstitial".
        /// </summary>
        public static readonly string PersistentStore = "persistentStore";
        public static readonly string SessionStartInterstitial = "sessionStartInterstitial";
        public static readonly string PostPveGameInterstitial = "postGameInterstitial";
        public static readonly string PostPvpGameInterstitial = "GameEnd_PvP";
        public static readonly string LandingScreenInterstitial = "OverHQsInterstitial";
    }
}
