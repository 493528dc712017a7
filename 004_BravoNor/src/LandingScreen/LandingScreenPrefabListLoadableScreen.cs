/*
 * Lists the prefab resource paths for the landing screen. When the screen transition finishes, it
 * dispatches the landing-screen start signal and then reports the screen as ready.
 */
using BravoNor.Common;
using System.Collections.Generic;

namespace BravoNor.LandingScreen
{
	public class LandingScreenPrefabListLoadableScreen : PrefabListLoadableScreen
	{
		public const string LANDING_SCREEN_PREFAB_PATH = "Prefabs/UI/LandingScreen";
		public const string LANDING_SCREEN_LOWER_HUD_PREFAB_PATH = "Prefabs/UI/LandingLowerHUD";
		public const string LANDING_SCREEN_BUILD_VERSION_PREFAB_PATH = "Prefabs/UI/BuildVersion";

		public override List<string> GetPrefabPathsToLoad()
		{
			List<string> prefabPathList = new List<string>();
			prefabPathList.Add (LANDING_SCREEN_PREFAB_PATH);
			prefabPathList.Add (LANDING_SCREEN_LOWER_HUD_PREFAB_PATH);
			prefabPathList.Add (LANDING_SCREEN_BUILD_VERSION_PREFAB_PATH);
			// The three landing prefabs come first, followed by the paths the base screen
			// supplies.
			prefabPathList.AddRange (base.GetPrefabPathsToLoad ());
			return prefabPathList;
		}

		/// <summary>
		/// This is not marked for injection, so it must be assigned before
		/// OnScreenTransitionComplete runs, where it is dispatched with no null check.
		/// </summary>
		public LandingScreenStartSignal StartSignal { private get; set; }

		public override void OnScreenTransitionComplete()
		{
			StartSignal.Dispatch ();

            SendScreenReadyNotification();
        }
	}
}
