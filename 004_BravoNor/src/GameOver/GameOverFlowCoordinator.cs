/*
 * Coordinates the steps after a game ends. It starts from a GameOverCoordinationRequest, which
 * GetRequest returns. It is then told as each step finishes, such as screen animations, rewards,
 * purchases, pack opening, extra screens and quest popups. FinishGameOverFlow ends it with one
 * final action.
 */
using BravoNor.Core.Data;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.GameOver
{
    public interface GameOverFlowCoordinator
    {
        void StartGameOverFlow(GameOverCoordinationRequest request);
        void GameOverScreenFinishedAnimating();
        void RewardScreenFinished();
        void StartListeningForWinGameWebRequest();
        void StopListeningForWinGameWebRequest();
        void HandleStarRewardsScreenFinished();
        void HandleOneClickPurchaseFlowStarted();
        void HandleOneClickPurchaseFlowFinished();
        void HandlePackOpeningFinished();
        void HandleExtraScreenShown();
        void HandleExtraScreenClosed();
        void HandleQuestPopupsDone();
        void FinishGameOverFlow(GameOverFlowFinalAction finalAction);
        void SoundBanksSwapped();
        void FeatureUnlockToastShowed();
        GameOverCoordinationRequest GetRequest();
        void HeroRewardScreenShowed();
    }
}
