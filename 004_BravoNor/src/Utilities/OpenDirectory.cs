/*
 * Starts a new process with the given path as its target and returns without waiting for it.
 */
using System.Diagnostics;

namespace BravoNor.Utilities
{
    public static class OpenDirectory
    {
        public static void AtPath(string path)
        {
            new Process
            {
                StartInfo = new ProcessStartInfo(path)
            }.Start();
        }
    }
}
