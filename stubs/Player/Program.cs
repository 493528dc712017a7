// Stand-in for the Unity player: the engine's part at the start, no more. It loads the "Application" scene, whose
// content the engine would read from its scene asset: the main camera, and the objects Scenes/Application.scene lists
// (the root GameObject "ApplicationRoot" with its components, the init screen), the root GameObject carrying first the
// scene root class (AppRoot unless named on the command line). As the engine loads a scene, all objects and components
// are made before any of them is awoken. Then it runs frames until Application.Quit() or the frame limit, with the
// engine's log on the console.
//   dotnet run --project stubs/Player -- [RootClass] [--frames N]
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Program
    {
        private const string ApplicationScene = "Application";
        private const int DefaultFrameLimit = 600;
        private const int DefaultFrameRate = 60;

        public static int Main(string[] args)
        {
            string rootClass = "AppRoot";
            int frameLimit = DefaultFrameLimit;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length && int.TryParse(args[i + 1], out frameLimit))
                {
                    i++;
                }
                else if (args[i].StartsWith("--", StringComparison.Ordinal))
                {
                    Console.Error.WriteLine("usage: Player [RootClass] [--frames N]");
                    return 2;
                }
                else
                {
                    rootClass = args[i];
                }
            }

            Type rootType = FindRootType(rootClass);
            if (rootType == null)
            {
                Console.Error.WriteLine("Player: no MonoBehaviour named '" + rootClass + "' in the BravoNor assembly.");
                return 2;
            }

            LoadApplicationScene(rootType);

            int frames = 0;
            Stopwatch clock = Stopwatch.StartNew();
            while (!PlayerLoop.QuitRequested && frames < frameLimit)
            {
                double frameStart = clock.Elapsed.TotalSeconds;
                PlayerLoop.RunFrame();
                frames++;
                int rate = UnityEngine.Application.targetFrameRate > 0 ? UnityEngine.Application.targetFrameRate : DefaultFrameRate;
                double wait = 1.0 / rate - (clock.Elapsed.TotalSeconds - frameStart);
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
            }
            Console.WriteLine(PlayerLoop.QuitRequested
                ? "Player: Application.Quit() after " + frames + " frames."
                : "Player: frame limit of " + frameLimit + " reached.");
            PlayerLoop.Shutdown();
            return 0;
        }

        // Loads the "Application" scene with the given scene root class, as the engine loads the first scene.
        public static void LoadApplicationScene(Type rootType)
        {
            // Builds this load's scene once: a later load of the scene (a restart) comes with a handler of its own.
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> loaded = null;
            loaded = (scene, mode) =>
            {
                if (scene.name == ApplicationScene)
                {
                    SceneManager.sceneLoaded -= loaded;
                    GameObject camera = new GameObject("Main Camera", typeof(Camera));
                    camera.tag = "MainCamera";
                    LoadSceneContent(rootType);
                }
            };
            SceneManager.sceneLoaded += loaded;
            SceneManager.LoadScene(ApplicationScene);
        }

        // An object the scene saves inactive: its path ends with this.
        private const string INACTIVE = "(inactive)";

        // Makes the scene's objects inactive, adds their components (the root class first on ApplicationRoot), sets the
        // listed fields, then activates the top objects so Awake and Start run on the finished scene.
        private static void LoadSceneContent(Type rootType)
        {
            var objects = new Dictionary<string, GameObject>();
            var top = new List<GameObject>();
            GameObject root = SceneObject("ApplicationRoot", objects, top);
            root.AddComponent(rootType);
            string sceneFile = Path.Combine(AppContext.BaseDirectory, "Scenes", ApplicationScene + ".scene");
            foreach (string raw in File.ReadAllLines(sceneFile))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                int colon = line.IndexOf(':');
                string path = line.Substring(0, colon).Trim();
                bool inactive = path.EndsWith(INACTIVE, StringComparison.Ordinal);
                GameObject go = SceneObject(inactive ? path.Substring(0, path.Length - INACTIVE.Length).Trim() : path, objects, top);
                if (inactive)
                {
                    go.SetActive(false);
                }
                foreach (string entry in SplitComponents(line.Substring(colon + 1)))
                {
                    int paren = entry.IndexOf('(');
                    string typeName = (paren < 0 ? entry : entry.Substring(0, paren)).Trim();
                    Type type = FindType(typeName, typeof(Component));
                    if (type == null)
                    {
                        UnityEngine.Debug.LogError("Scene " + ApplicationScene + ": no component class " + typeName);
                        continue;
                    }
                    Component component = go.AddComponent(type);
                    if (paren >= 0)
                    {
                        SetFields(component, entry.Substring(paren + 1, entry.LastIndexOf(')') - paren - 1));
                    }
                }
            }
            foreach (GameObject go in top)
            {
                go.SetActive(true);
            }
        }

        private static GameObject SceneObject(string path, Dictionary<string, GameObject> objects, List<GameObject> top)
        {
            GameObject go;
            if (objects.TryGetValue(path, out go))
            {
                return go;
            }
            int slash = path.LastIndexOf('/');
            go = new GameObject(path.Substring(slash + 1));
            if (slash < 0)
            {
                go.SetActive(false);
                top.Add(go);
            }
            else
            {
                go.transform.SetParent(SceneObject(path.Substring(0, slash), objects, top).transform, false);
            }
            objects[path] = go;
            return go;
        }

        private static IEnumerable<string> SplitComponents(string list)
        {
            int depth = 0;
            int start = 0;
            for (int i = 0; i <= list.Length; i++)
            {
                if (i == list.Length || (list[i] == ',' && depth == 0))
                {
                    string entry = list.Substring(start, i - start).Trim();
                    if (entry.Length > 0)
                    {
                        yield return entry;
                    }
                    start = i + 1;
                }
                else if (list[i] == '(')
                {
                    depth++;
                }
                else if (list[i] == ')')
                {
                    depth--;
                }
            }
        }

        private static void SetFields(Component component, string assignments)
        {
            foreach (string assignment in assignments.Split(';'))
            {
                string[] parts = assignment.Split('=');
                if (parts.Length != 2)
                {
                    continue;
                }
                FieldInfo field = component.GetType().GetField(parts[0].Trim(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                object value = field.FieldType.IsEnum
                    ? Enum.Parse(field.FieldType, parts[1].Trim())
                    : Convert.ChangeType(parts[1].Trim(), field.FieldType, System.Globalization.CultureInfo.InvariantCulture);
                field.SetValue(component, value);
            }
        }

        private static Type FindRootType(string name)
        {
            return FindType(name, typeof(MonoBehaviour));
        }

        private static Type FindType(string name, Type baseType)
        {
            Assembly project = Assembly.Load("BravoNor");
            Type[] types;
            try
            {
                types = project.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => baseType.IsAssignableFrom(t) && !t.IsAbstract)
                .FirstOrDefault(t => t.FullName == name || t.Name == name);
        }
    }
}
