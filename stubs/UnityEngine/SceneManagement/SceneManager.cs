// Stand-in for UnityEngine.SceneManagement: scenes are engine assets, so a loaded scene has no content here. Loading is
// done at the end of the frame, as in the engine: a single load first destroys every object not kept by
// DontDestroyOnLoad; then sceneLoaded is raised (a host such as stubs/Player builds a scene's root there) and
// OnLevelWasLoaded is sent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; private set; }
        public int buildIndex { get; private set; }

        public bool isLoaded
        {
            get { return SceneManager.IsLoaded(name); }
        }
    }

    public static class SceneManager
    {
        private static readonly List<string> known = new List<string>();
        private static readonly List<string> loaded = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        internal static bool IsLoaded(string name)
        {
            return loaded.Contains(name);
        }

        private static Scene SceneOf(string name)
        {
            if (!known.Contains(name))
            {
                known.Add(name);
            }
            // The build index is the order in which names were first seen, not Unity's build
            // settings list.
            return new Scene(name, known.IndexOf(name));
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // Any name loads here. Unity logs an error for a scene missing from the build settings
            // and loads nothing.
            PlayerLoop.AtEndOfFrame(() => Load(sceneName, mode));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation();
            operation.completing = op => Load(sceneName, mode);
            PlayerLoop.AtEndOfFrame(operation.Complete);
            return operation;
        }

        public static bool UnloadScene(string sceneName)
        {
            if (!loaded.Remove(sceneName))
            {
                Debug.LogError("UnloadScene: the scene '" + sceneName + "' is not loaded.");
                return false;
            }
            UnityAction<Scene> handler = sceneUnloaded;
            if (handler != null)
            {
                handler(SceneOf(sceneName));
            }
            return true;
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            Scene scene = SceneOf(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Lifecycle.LiveGameObjects())
                {
                    if (!go.destroyed && ReferenceEquals(go.transform.parent, null) && !go.dontDestroyOnLoad)
                    {
                        Lifecycle.DestroyNow(go);
                    }
                }
                foreach (string old in loaded.ToArray())
                {
                    UnloadScene(old);
                }
            }
            if (!loaded.Contains(sceneName))
            {
                loaded.Add(sceneName);
            }
            UnityAction<Scene, LoadSceneMode> handler = sceneLoaded;
            if (handler != null)
            {
                handler(scene, mode);
            }
            Lifecycle.Broadcast("OnLevelWasLoaded", scene.buildIndex);
        }
    }
}
