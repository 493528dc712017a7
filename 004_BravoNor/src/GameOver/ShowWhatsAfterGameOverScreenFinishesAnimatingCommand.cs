/*
 * Reports to GameOverFlowCoordinator that the game-over screen finished animating. If quest popup
 * animations are still playing, it waits for them first.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Quests;

namespace BravoNor.GameOver
{
	public class ShowWhatsAfterGameOverScreenFinishesAnimatingCommand : HeroesCommand
	{
		[Inject]
		public GameOverFlowCoordinator GameOverFlowCoordinator {private  get; set; }
		[Inject]
		public QuestPopupAnimationQueue QuestAnimationQueue {private  get; set; }

		public override void Execute ()
		{
			if (QuestAnimationQueue.IsPlaying ()) {
				QuestAnimationQueue.CompleteSignal.AddListener (HandleQuestAnimationQueueComplete);
				// Retain keeps the command alive until the queue completes. The handler then
				// removes its listener and calls Release, so it proceeds only once.
				Retain ();
			} else {
				ProceedToNextGameOverStep ();
			}
		}

		private void ProceedToNextGameOverStep()
		{
			GameOverFlowCoordinator.GameOverScreenFinishedAnimating ();
		} 

		void HandleQuestAnimationQueueComplete ()
		{
			QuestAnimationQueue.CompleteSignal.RemoveListener (HandleQuestAnimationQueueComplete);
			ProceedToNextGameOverStep ();
			Release ();
		}
	}
}
