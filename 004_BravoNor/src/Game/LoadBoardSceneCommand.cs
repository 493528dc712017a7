/*
 * Additively loads the scene named by the board decider and dispatches the board loaded signal
 * once loading finishes.
 */
namespace BravoNor.Game
{
	public class LoadBoardSceneCommand : LoadSceneCommand
	{
		[Inject]
		public BoardLoadedSignal BoardLoadedSignal { private get; set;}

		[Inject]
		public BoardNameDecider NameDecider { private get; set; }


		protected override string GetSceneName ()
		{
			return NameDecider.Decide ();
		}

		protected override void HandleSceneLoadComplete ()
		{
			BoardLoadedSignal.Dispatch ();
		}
	}
}
