/*
 * Landing screen event kinds, numbered from zero in the listed order.
 */
namespace BravoNor.LandingScreen
{
    public enum LandingScreenEventSortOrder
    {
        QuestUnlockTutorial,
        StoreTutorial,
        ZombieHqUnlock,
        DraperInterstitial
    }
}
