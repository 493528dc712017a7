using System;
using System.Diagnostics;
using System.IO;

namespace BravoNor.Tests.Networking
{
    /// <summary>
    /// Runs stubs/GameServer (built with the solution) on a free loopback port for one test.
    /// </summary>
    public sealed class GameServerProcess : IDisposable
    {
        readonly Process Server;

        public readonly string BaseUrl;

        /// <summary>
        /// pollHoldMs is passed as --poll-hold-ms. Any extra options follow it unchanged.
        /// </summary>
        public GameServerProcess(int pollHoldMs = 2000, params string[] options)
        {
            var testDir = new DirectoryInfo(AppContext.BaseDirectory);
            var root = testDir;
            // Walks up to the folder holding BravoNor.sln. If none is found, root becomes null and
            // the next check throws NullReferenceException.
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            // tests/BravoNor.Tests/bin/<Configuration>/<framework>/
            var dll = Path.Combine(root.FullName, "stubs", "GameServer", "bin", testDir.Parent.Name, testDir.Name, "GameServer.dll");
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            start.ArgumentList.Add(dll);
            start.ArgumentList.Add("--poll-hold-ms");
            start.ArgumentList.Add(pollHoldMs.ToString());
            foreach (var option in options)
            {
                start.ArgumentList.Add(option);
            }
            Server = Process.Start(start);
            // The first output line must announce the address. A null line, meaning the output
            // closed, becomes empty and fails the check.
            var line = Server.StandardOutput.ReadLine() ?? string.Empty;
            const string prefix = "Listening on ";
            if (!line.StartsWith(prefix))
            {
                // The constructor is about to throw, so no using block will dispose the process.
                // It is disposed here.
                Dispose();
                throw new InvalidOperationException("GameServer did not start: " + line);
            }
            BaseUrl = line.Substring(prefix.Length);
        }

        public void Dispose()
        {
            try
            {
                // Closing standard input is the stop signal. If the process has not exited after 5
                // s, it is killed.
                Server.StandardInput.Close();
                if (!Server.WaitForExit(5000))
                {
                    Server.Kill();
                }
            }
            finally
            {
                Server.Dispose();
            }
        }
    }
}
