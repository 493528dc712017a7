/*
 * Keys for a player's presence status, one for each screen or game mode. KeepPreviousPresence
 * comes first, so it is the default value.
 */
namespace BravoNor.Social
{
    public enum HeroesPresenceKey
    {
        KeepPreviousPresence,
        Default,
        Busy,
        Collection,
        DeckEditor,
        GamePve,
        GamePvePlant,
        GamePveZombie,
        GamePvp,
        GamePvpCasual,
        GamePvpRanked,
        LandingScreen,
        PvpSelectScreen,
        OpeningPacks,
        EndOfGameRewardFlow,
        Store
    }
}
