/*
 * Lists UI actions with explicit values 0 to 13. InvalidType = 0 is the default, so an unset field
 * reads as invalid.
 */
namespace BravoNor.CopernicusEvents
{
    public enum UIBehaviorType
    {
        InvalidType = 0,
        GameCenter = 1,
        FacebookLoginClick = 2,
        FacebookLogout = 3,
        FacebookLoginSuccess = 4,
        StatsPage = 5,
        TutorialSkip = 6,
        GemStore = 7,
        Almanac = 8,
        Quest = 9,
        Events = 10,
        CardStore = 11,
        ProfileReconClick = 12,
        ProfileReconConfirm = 13
    }
}
