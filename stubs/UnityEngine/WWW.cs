// Stand-in for UnityEngine.WWW, Caching and Hash128: downloads over HTTP (or file://) in the background, a coroutine
// waits on it; LoadFromCacheOrDownload keeps the downloaded bundles in the engine's shared cache laid out as the client
// reads it (AssetBundleUtilities.GetPathForBundle): "<persistentDataPath>/UnityCache/Shared/<sha1 of the url's file
// name and version>/__data", so a bundle is known by its file name and version whatever server it came from.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Hash128 : IEquatable<Hash128>
    {
        private readonly uint u0;
        private readonly uint u1;
        private readonly uint u2;
        private readonly uint u3;

        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3)
        {
            u0 = u32_0;
            u1 = u32_1;
            u2 = u32_2;
            u3 = u32_3;
        }

        public bool isValid
        {
            get { return u0 != 0 || u1 != 0 || u2 != 0 || u3 != 0; }
        }

        public static Hash128 Parse(string hashString)
        {
            string hex = new string((hashString ?? string.Empty).Where(Uri.IsHexDigit).ToArray()).PadRight(32, '0').Substring(0, 32);
            uint[] parts = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                parts[i] = Convert.ToUInt32(hex.Substring(i * 8, 8), 16);
            }
            return new Hash128(parts[0], parts[1], parts[2], parts[3]);
        }

        public override string ToString()
        {
            return u0.ToString("x8") + u1.ToString("x8") + u2.ToString("x8") + u3.ToString("x8");
        }

        public bool Equals(Hash128 other) { return u0 == other.u0 && u1 == other.u1 && u2 == other.u2 && u3 == other.u3; }
        public override bool Equals(object obj) { return obj is Hash128 && Equals((Hash128)obj); }
        public override int GetHashCode() { return (int)(u0 ^ u1 ^ u2 ^ u3); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
    }

    public static class Caching
    {
        private const long DefaultMaximumSpace = 4L * 1024 * 1024 * 1024;

        private static string Folder
        {
            get { return ProjectFolders.RunFolder(Path.Combine("persistent", "UnityCache", "Shared")); }
        }

        internal static string PathFor(string url, string version)
        {
            string bare = url.Split('?')[0];
            string name = bare.Substring(bare.LastIndexOf('/') + 1);
            string key = BitConverter.ToString(SHA1.HashData(Encoding.UTF8.GetBytes(name + version))).Replace("-", string.Empty).ToLowerInvariant();
            return Path.Combine(Folder, key, "__data");
        }

        public static bool ready { get { return true; } }
        public static bool enabled { get { return true; } }
        public static int expirationDelay { get; set; } = 150 * 24 * 60 * 60;
        public static long maximumAvailableDiskSpace { get; set; } = DefaultMaximumSpace;

        public static long spaceOccupied
        {
            get { return new DirectoryInfo(Folder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length); }
        }

        public static long spaceFree
        {
            get { return Math.Max(0, maximumAvailableDiskSpace - spaceOccupied); }
        }

        public static bool IsVersionCached(string url, int version) { return File.Exists(PathFor(url, version.ToString())); }
        public static bool IsVersionCached(string url, Hash128 hash) { return File.Exists(PathFor(url, hash.ToString())); }

        public static bool MarkAsUsed(string url, Hash128 hash)
        {
            string path = PathFor(url, hash.ToString());
            if (!File.Exists(path))
            {
                return false;
            }
            File.SetLastWriteTimeUtc(path, DateTime.UtcNow);
            return true;
        }

        /// <summary>
        /// This always returns true once the folders are deleted. Unity's CleanCache returns false
        /// when cached bundles are in use.
        /// </summary>
        public static bool CleanCache()
        {
            foreach (DirectoryInfo entry in new DirectoryInfo(Folder).GetDirectories())
            {
                entry.Delete(true);
            }
            return true;
        }

        public static bool ClearCache()
        {
            return CleanCache();
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly object gate = new object();
        private readonly string url;
        private byte[] data;
        private string failure;
        private volatile bool done;
        private AssetBundle bundle;

        public WWW(string url) : this(url, null)
        {
        }

        private WWW(string url, string cacheFile)
        {
            this.url = url;
            Task.Run(() => Fetch(cacheFile));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url, Caching.PathFor(url, version.ToString()));
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
        {
            return new WWW(url, Caching.PathFor(url, hash.ToString()));
        }

        private async Task Fetch(string cacheFile)
        {
            byte[] result = null;
            string error = null;
            try
            {
                if (cacheFile != null && File.Exists(cacheFile))
                {
                    result = File.ReadAllBytes(cacheFile);
                }
                else if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = new Uri(url).LocalPath;
                    if (File.Exists(path))
                    {
                        result = File.ReadAllBytes(path);
                    }
                    else
                    {
                        error = "Couldn't open file " + path;
                    }
                }
                else
                {
                    using (HttpResponseMessage response = await http.GetAsync(url).ConfigureAwait(false))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            result = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        }
                        else
                        {
                            error = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                }
                if (result != null && cacheFile != null && !File.Exists(cacheFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                    File.WriteAllBytes(cacheFile, result);
                }
            }
            catch (Exception e)
            {
                error = e is HttpRequestException || e is TaskCanceledException ? "Cannot connect to destination host" : e.Message;
                result = null;
            }
            lock (gate)
            {
                data = result;
                failure = error;
                done = true;
            }
        }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// Unity reports the fraction received while a download runs. This stub gives only 0 before
        /// completion and 1 after it.
        /// </summary>
        public float progress
        {
            get { return done ? 1f : 0f; }
        }

        public string error
        {
            get { lock (gate) { return failure; } }
        }

        public byte[] bytes
        {
            get { lock (gate) { return data ?? new byte[0]; } }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && data != null)
                {
                    bundle = AssetBundle.FromBytes(data, url);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
        }
    }
}
