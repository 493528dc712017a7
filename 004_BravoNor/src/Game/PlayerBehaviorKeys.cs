/*
 * Two faction keys, with Plants as zero and Zombies as one.
 */
namespace BravoNor.Game
{
    public enum PlayerBehaviorKeys
    {
        Plants,
        Zombies
    }
}
