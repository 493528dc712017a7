/*
 * Lists the places a UI action can be entered from. Values are implicit, with Unknown = 0 as the
 * default.
 */
namespace BravoNor.CopernicusEvents
{
    public enum UIBehaviorEntrySource
    {
        Unknown,
        LandingScreen,
        ZombieHq,
        PlantHq,
        WinScreen,
        LossScreen,
        PostGameNextGameScreen,
        Almanac,
        HeroSelect,
        ReturningPlayer,
        Settings,
        FriendsList,
        GameCenterLogin
    }
}
