/*
 * Where to go after narration ends: hero select or an intro.
 */
namespace BravoNor.HeroReward
{
    public enum PostNarrationDestination
    {
        HeroSelect,
        PlantHeadquartersIntro,
    }
}
