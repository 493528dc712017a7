/*
 * Four hero reward options, two for each faction.
 */
namespace BravoNor.HeroReward
{
    public enum HeroRewardChoice
    {
        Plants1,
        Plants2,
        Zombies1,
        Zombies2
    }
}
