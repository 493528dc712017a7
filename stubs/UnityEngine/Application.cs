// Stand-in for UnityEngine.Application: data paths under the run folder (BRAVONOR_RUN_DIR, else ./run), the project's
// data folders found from the repository root (BRAVONOR_ROOT, else the first parent folder holding BravoNor.sln),
// Quit() as a flag the player loop reads, and the log callback.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                // As in the engine, a failing log handler does not fail the code that logged.
                Console.Error.WriteLine("Application.logMessageReceived handler failed: " + e);
            }
        }

        public static string persistentDataPath
        {
            get { return ProjectFolders.RunFolder("persistent"); }
        }

        public static string temporaryCachePath
        {
            get { return ProjectFolders.RunFolder("cache"); }
        }

        public static string dataPath
        {
            get { return ProjectFolders.AppFolder ?? ProjectFolders.RunFolder("data"); }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        // The app knows only the platforms it was built for (Android, iOS, the Windows and OSX players and editors), so the
        // headless player reports the Windows player, or the one the setting BRAVONOR_PLATFORM names (e.g. "Android").
        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform named;
                string setting = Environment.GetEnvironmentVariable("BRAVONOR_PLATFORM");
                return Enum.TryParse(setting, out named) ? named : RuntimePlatform.WindowsPlayer;
            }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string version
        {
            get { return Environment.GetEnvironmentVariable("BRAVONOR_APP_VERSION") ?? "1.0.0"; }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("BRAVONOR_OFFLINE") == "1"
                    ? NetworkReachability.NotReachable
                    : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            PlayerLoop.QuitRequested = true;
        }

        // There is no browser headless: the request is logged.
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    internal static class ProjectFolders
    {
        private static string root;
        private static bool rootSearched;

        internal static string Root
        {
            get
            {
                if (!rootSearched)
                {
                    rootSearched = true;
                    root = Environment.GetEnvironmentVariable("BRAVONOR_ROOT");
                    for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); root == null && dir != null; dir = dir.Parent)
                    {
                        if (File.Exists(Path.Combine(dir.FullName, "BravoNor.sln")))
                        {
                            root = dir.FullName;
                        }
                    }
                }
                return root;
            }
        }

        // The app part's folder, which holds Resources/ and StreamingAssets/.
        internal static string AppFolder
        {
            get { return Root == null ? null : Path.Combine(Root, "004_BravoNor"); }
        }

        internal static string RunFolder(string sub)
        {
            string run = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            if (string.IsNullOrEmpty(run))
            {
                run = Path.Combine(Directory.GetCurrentDirectory(), "run");
            }
            string path = Path.GetFullPath(Path.Combine(run, sub));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
