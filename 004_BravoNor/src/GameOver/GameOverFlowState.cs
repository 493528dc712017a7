/*
 * States of the game-over flow, from GamePlayed to AllDone, with the rewards split into star,
 * rank-up and tier-up states.
 */
namespace BravoNor.GameOver
{
    public enum GameOverFlowState
    {
        GamePlayed,
        CheckForFuqUnlock,
        Rewards,
        DraperInterstitial,
        OneClickPurchaseFlow,
        FinalScreen,
        SwappingSoundBanks,
        ShowingHeroRewardScreen,
        PostGameNarrative,
        AllDone,
        ScreenShown,
        CheckForQuestPopups,
        GameOverScreenWonLost,
        StarRewards,
        RankUpRewards,
        TierUpRewards
    }
}
