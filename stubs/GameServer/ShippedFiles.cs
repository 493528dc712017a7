// Stand-in server: finds data that ships with the client (004_BravoNor/Resources/...) above the program's folder.
using System;
using System.IO;

namespace GameServer
{
    public static class ShippedFiles
    {
        public static string Find(string relativePath, string option)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, relativePath)))
            {
                dir = dir.Parent;
            }
            if (dir == null)
            {
                throw new FileNotFoundException("no " + relativePath + " above " + AppContext.BaseDirectory + "; pass " + option + " FILE");
            }
            return Path.Combine(dir.FullName, relativePath);
        }
    }
}
