/*
 * Events fed to the game-over flow. Several share names with coordinator calls, such as
 * GameOverScreenFinishedAnimating, RewardScreenFinished and QuestPopupsDone.
 */
namespace BravoNor.GameOver
{
    public enum GameOverFlowEvent
    {
        GameOverScreenFinishedAnimating,
        RewardScreenFinished,
        InterstitialDone,
        OneClickPurchaseFlowStarted,
        OneClickPurchaseFlowFinished,
        StartSwappingSoundBanks,
        DoneSwappingSoundBanks,
        FeatureUnlockToastShowed,
        HeroRewardScreenShowed,
        NarrativeComplete,
        ShowScreen,
        ScreenClosed,
        QuestPopupsDone,
        GameWonLost,
        StarScreenFinished,
    }
}
