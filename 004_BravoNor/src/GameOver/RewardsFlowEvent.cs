/*
 * Events that move the rewards flow, from Start to rewards collected.
 */
namespace BravoNor.GameOver
{
    public enum RewardsFlowEvent
    {
        Start,
        NoMoreSilverExplanationFinished,
        RewardsCollected,
    }
}
