/*
 * Loads scenes additively and unloads them, keeping the names of scenes loaded through a
 * LevelRequest. A request load waits while an unload-all is running, then records the scene name
 * and dispatches the request's CompleteSignal. UnloadAllLevels waits one frame, then unloads the
 * recorded scenes newest first. Scenes loaded by plain name are not recorded, so unload-all leaves
 * them loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace BravoNor
{
    [ExcludeFromCodeCoverage]
    public class UnityLevelLoader : MonoBehaviour, LevelLoader
    {
	#region Member Variables

	private bool IsUnloading = false;
	private readonly List<string> LoadedSceneNames = new List<string>();

	#endregion

	public void LoadLevelAdditiveAsync(string levelName)
	{
	    SceneManager.LoadSceneAsync(levelName, LoadSceneMode.Additive);
	}

	public void LoadLevelAdditiveAsync(LevelRequest request)
	{
	    StartCoroutine(SendLoadLevelAdditiveAsyncRequest(request));
	}

        public void UnloadAllLevels()
        {
	    StartCoroutine(UnloadAllAsync());
        }

	#region Convenience Coroutines

	private IEnumerator UnloadAllAsync()
	{
	    IsUnloading = true;
	    // IsUnloading is set before this one-frame wait, so any request load that starts in the
	    // meantime waits until the unload finishes.
	    yield return null;

	    while (0 != LoadedSceneNames.Count)
	    {
		string sceneName = LoadedSceneNames[LoadedSceneNames.Count - 1];
		LoadedSceneNames.Remove(sceneName);
		SceneManager.UnloadScene(sceneName);
	    }

	    IsUnloading = false;
	}

	private IEnumerator SendLoadLevelAdditiveAsyncRequest(LevelRequest request)
	{
	    while (true == IsUnloading)
	    {
		yield return null;
	    }
	    yield return SceneManager.LoadSceneAsync(request.LevelName, LoadSceneMode.Additive);
	    LoadedSceneNames.Add(request.LevelName);

	    request.CompleteSignal.Dispatch(request);
	}

	#endregion
    }
}
