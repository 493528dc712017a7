/*
 * Decides what follows the game-over sequence. This path applies while the player is in the FTUE
 * progression and either lacks landing-screen access or has no next battle in the current
 * progression. In that case it hands a final action to GameOverFlowCoordinator and loads no
 * screen: the deck builder tutorial, the next battle, or a return to HQ. Otherwise it loads a
 * post-game screen chosen by match type and, outside PvP, by the win or loss result.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Progression;
using BravoNor.UI;

namespace BravoNor.GameOver
{
	public class ShowPostGameFinalScreenCommand : HeroesCommand
	{
		[Inject]
		public bool LastGameWasWon {private  get; set; }
		[Inject]
		public ScreenLoader ScreenLoader {private  get; set; }
		[Inject]
		public MatchType MatchType {private  get; set; }
		[Inject]
		public PrefabListLoadableScreen Screen { private  get; set; }
		[Inject]
		public ProgressionUtility ProgressionUtility {private  get; set; }
		[Inject]
		public GameOverFlowCoordinator GameOverFlowCoordinator {private  get; set; }

		public override void Execute ()
		{
			if (ProgressionUtility.InFtueProgression ()) {
				var hasToContinueProgression = !ProgressionUtility.HasAccessToLandingScreen () ||
					!ProgressionUtility.HasNextBattleInCurrentProgression ();
				if (hasToContinueProgression) {
					var progress = ProgressionUtility.GetPlantFtueProgress ();
					if (IsDeckbuilderTutorialStep (progress)) {
						GameOverFlowCoordinator.FinishGameOverFlow (GameOverFlowFinalAction.ShowDeckBuilderFtue);
					} else if (ProgressionUtility.HasNextBattleInCurrentProgression ()) {
						GameOverFlowCoordinator.FinishGameOverFlow (GameOverFlowFinalAction.NextBattle);
					} else {
						GameOverFlowCoordinator.FinishGameOverFlow (GameOverFlowFinalAction.ReturnToHq);
					}

					// Returning here skips loading any post-game screen, so the flow ends through
					// the coordinator instead.
					return;
				}
			}

			var path = GetScreenPrefabPath ();
			Screen.PrefabPaths.Add (path);
			Screen.Name = "PostGameNextGameScreen";
			Screen.ScreenConfig = new ScreenConfig {
				UseFade = true
			};
			ScreenLoader.ReplaceScreenAsync (Screen);
		}

		private bool IsDeckbuilderTutorialStep(PlantFtueProgress progress)
		{
			return progress == PlantFtueProgress.InDeckbuilderTutorial1 ||
				progress == PlantFtueProgress.InDeckbuilderTutorial2 ||
				progress == PlantFtueProgress.InDeckbuilderTutorial3;
		}

		private string GetScreenPrefabPath()
		{
			// PvP matches use one screen regardless of outcome; other matches pick the won or lost
			// screen from LastGameWasWon.
			if (MatchType.IsPvp ()) {
				return  "Prefabs/UI/PvPPostGameScreen"; 
			}

			return LastGameWasWon ? "Prefabs/UI/PostGameWonNextGameScreen" : "Prefabs/UI/PostGameLossNextGameScreen";
		}
	}
}
