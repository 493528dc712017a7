using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Data;
using BravoNor.NetworkRequest;

namespace BravoNor.Application
{
    /// <summary>
    /// Checks the public key of every secure server the app talks to against the hash pinned for
    /// that host in the SPKI hash cache. A host seen for the first time gets its key's hash pinned;
    /// a key that no longer matches its pin is fatal. A server that cannot be reached is not
    /// checked (the start goes on offline).
    /// </summary>
    public class UpdateSpkiHashCacheCommand : TimedCommand
    {
        public const string CACHE_FILE_NAME = "SpkiHashCache.bin";
        private const int CONNECT_TIMEOUT_MILLISECONDS = 5000;

        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set; }

        [Inject]
        public FilePaths FilePaths { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }

        [Inject]
        public FatalErrorSignal FatalErrorSignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        protected override void OnExecute()
        {
            Retain();
            List<Uri> servers = GetSecureServers();
            // The keys are read off the main thread; the result comes back on it.
            UnityThreading.Dispatcher mainThread = UnityThreadHelper.Dispatcher;
            Task.Run(() => ReadServerKeyHashes(servers)).ContinueWith(task =>
                mainThread.Dispatch(() => CheckAndUpdate(task.Result)));
        }

        private List<Uri> GetSecureServers()
        {
            var servers = new List<Uri>();
            Func<string>[] urls =
            {
                ServerEnvironment.GetBasePersistenceUrl,
                ServerEnvironment.GetBaseQuestsUrl,
                ServerEnvironment.GetBaseCraftingUrl,
                ServerEnvironment.GetBaseMultiplayerUrl
            };
            foreach (Func<string> url in urls)
            {
                Uri uri;
                if (Uri.TryCreate(GetConfiguredUrl(url), UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttps
                    && !servers.Exists(server => server.Host == uri.Host && server.Port == uri.Port))
                {
                    servers.Add(uri);
                }
            }
            return servers;
        }

        /// <summary>
        /// A server whose address is not set has no key to check.
        /// </summary>
        private static string GetConfiguredUrl(Func<string> url)
        {
            try
            {
                return url();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static Dictionary<string, string> ReadServerKeyHashes(List<Uri> servers)
        {
            var hashes = new Dictionary<string, string>();
            foreach (Uri server in servers)
            {
                string hash = ReadServerKeyHash(server);
                if (hash != null)
                {
                    hashes[server.Host] = hash;
                }
            }
            return hashes;
        }

        /// <summary>
        /// The SHA-256 of the server certificate's SubjectPublicKeyInfo, base64; null when the
        /// server cannot be reached. Nothing is sent over the connection, so the certificate is
        /// taken as offered and judged by its pin alone.
        /// </summary>
        private static string ReadServerKeyHash(Uri server)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(server.Host, server.Port).Wait(CONNECT_TIMEOUT_MILLISECONDS))
                    {
                        return null;
                    }
                    string hash = null;
                    using (var ssl = new SslStream(client.GetStream(), false, (sender, certificate, chain, errors) =>
                    {
                        hash = GetSpkiHash(certificate);
                        return true;
                    }))
                    {
                        ssl.AuthenticateAsClient(server.Host);
                    }
                    return hash;
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is AggregateException
                || e is System.Security.Authentication.AuthenticationException)
            {
                return null;
            }
        }

        private static string GetSpkiHash(X509Certificate serverCertificate)
        {
            using (var certificate = new X509Certificate2(serverCertificate))
            {
                byte[] spki = certificate.PublicKey.ExportSubjectPublicKeyInfo();
                return Convert.ToBase64String(SHA256.HashData(spki));
            }
        }

        private void CheckAndUpdate(Dictionary<string, string> serverHashes)
        {
            SpkiHashCache cache = LoadCache();
            bool changed = false;
            foreach (KeyValuePair<string, string> server in serverHashes)
            {
                string pinned;
                if (!cache.SpkiHashCacheRecords.TryGetValue(server.Key, out pinned))
                {
                    cache.SpkiHashCacheRecords[server.Key] = server.Value;
                    changed = true;
                }
                else if (pinned != server.Value)
                {
                    ChannelLogger.LogError(LogChannels.NETWORK, string.Format("The key of {0} does not match its pinned hash.", server.Key));
                    FatalErrorSignal.Dispatch(string.Format("The server {0} could not be verified.", server.Key));
                    Fail();
                    return;
                }
            }
            if (changed)
            {
                File.WriteAllBytes(GetCachePath(), SerializationPlatform.Serialize(cache));
            }
            Release();
        }

        private SpkiHashCache LoadCache()
        {
            string path = GetCachePath();
            if (!File.Exists(path))
            {
                return new SpkiHashCache();
            }
            return SerializationPlatform.Deserialize(File.ReadAllBytes(path), new SpkiHashCache());
        }

        private string GetCachePath()
        {
            return Path.Combine(FilePaths.PersistentDataPath, CACHE_FILE_NAME);
        }
    }
}
