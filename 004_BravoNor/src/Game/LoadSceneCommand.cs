/*
 * Base for commands that additively load a scene named by a subclass, retaining the command until
 * the level request completes.
 */
using BravoNor.Application;


namespace BravoNor.Game
{
	public abstract class LoadSceneCommand : TimedCommand
	{
		[Inject]
		public LevelLoader LevelLoader{ private get; set;}


		protected override void OnExecute()
		{
			// Retain keeps the command alive across the asynchronous load, and Release in the
			// handler ends it.
			Retain ();
			LevelRequest levelRequest = LevelRequest ();
			levelRequest.CompleteSignal.AddListener (HandleBoardSceneLoaded);
			LevelLoader.LoadLevelAdditiveAsync (levelRequest);
		}


		private LevelRequest LevelRequest()
		{
			LevelRequest request = new LevelRequest ();
			request.LevelName = GetSceneName ();
			return request;
		}


		private void HandleBoardSceneLoaded (LevelRequest levelRequest)
		{
			levelRequest.CompleteSignal.RemoveListener (HandleBoardSceneLoaded);
			HandleSceneLoadComplete ();
			Release ();
		}


		protected abstract string GetSceneName ();

		/// <summary>
		/// Optional hook that runs before Release.
		/// </summary>
		protected virtual void HandleSceneLoadComplete()
		{
		}
	}
}
