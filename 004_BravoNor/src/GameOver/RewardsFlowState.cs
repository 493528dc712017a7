/*
 * Rewards flow states, from Unstarted at zero to Finished.
 */
namespace BravoNor.GameOver
{
    public enum RewardsFlowState
    {
        Unstarted,
        NoMoreSilverRewards,
        SilverRewards,
        GemRewards,
        PackRewards,
        Finished,
    }
}
