// Stand-in for the Unity player: the engine's part at the start, no more. It loads the "Application" scene, whose
// content the engine would read from its scene asset: the root GameObject "ApplicationRoot" carrying the scene root
// class (AppRoot unless named on the command line) and the main camera. Then it runs frames until Application.Quit()
// or the frame limit, with the engine's log on the console.
//   dotnet run --project stubs/Player -- [RootClass] [--frames N]
using System;
using System.Diagnostics;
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

            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == ApplicationScene)
                {
                    GameObject camera = new GameObject("Main Camera", typeof(Camera));
                    camera.tag = "MainCamera";
                    new GameObject("ApplicationRoot").AddComponent(rootType);
                }
            };
            SceneManager.LoadScene(ApplicationScene);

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

        private static Type FindRootType(string name)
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
            return types.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
                .FirstOrDefault(t => t.FullName == name || t.Name == name);
        }
    }
}
