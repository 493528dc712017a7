using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;
using BravoNor.NetworkRequest;
using BravoNor.Utilities;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// The start step UpdateSpkiHashCacheCommand against a TLS server on this machine: the first
    /// start pins the server's key, a later start with the same key goes on, one with another key
    /// stops with a fatal error.
    /// </summary>
    [Collection("NimbleSdk")]
    public class SpkiPinningTests
    {
        class StartSignal : Signal { }

        // Serves one TLS handshake per connection with the given certificate, until disposed.
        static TcpListener Serve(X509Certificate2 certificate, int port = 0)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    // Accepting throws once the listener is stopped, and returning ends the
                    // serving loop.
                    try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                    using (client)
                    using (var ssl = new SslStream(client.GetStream()))
                    {
                        // A failed handshake, such as a client that rejects or drops the
                        // connection, is ignored so the next connection is still served.
                        try { ssl.AuthenticateAsServer(certificate); } catch (Exception) { }
                    }
                }
            });
            return listener;
        }

        static X509Certificate2 NewCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
                // The certificate is round-tripped through PFX so that it carries a private key
                // SslStream can use for the server side of the handshake.
                return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
            }
        }

        // Runs the start step once; answers whether it completed and the fatal error it raised.
        static (bool completed, string fatal) RunStartStep(int port)
        {
            IInjectionBinder binder = InjectorUtil.CreateInjector().binder;
            binder.Bind<IInjectionBinder>().ToValue(binder);
            var commands = new SignalCommandBinder { injectionBinder = binder };
            binder.Bind<ChannelLogger>().ToValue(new NullLogger());
            binder.Bind<PlayerPrefsProvider>().To<UnityPlayerPrefsProvider>().ToSingleton();
            binder.Bind<ServerEnvironment>().ToSingleton();
            binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
            binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
            binder.Bind<FilePaths>().ToSingleton();
            binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(new global::BitSmasher()));
            binder.Bind<FatalErrorSignal>().ToSingleton();
            binder.Bind<StartSignal>().ToSingleton();
            bool completed = false;
            string fatal = null;
            // A fatal error ends the wait as a result in its own right, so a rejected key returns
            // instead of timing out.
            binder.GetInstance<FatalErrorSignal>().AddListener(message => fatal = message);
            commands.Bind<StartSignal>().To<UpdateSpkiHashCacheCommand>()
                .OnCompletion(new ExecuteActionCommandBindingCompletionHandler(() => completed = true));

            // The start step reads the server URL from PlayerPrefs, and this points it at the
            // local listener's port.
            PlayerPrefs.SetString(ServerEnvironment.CRAFTING_SERVER_URL_KEY, "https://127.0.0.1:" + port + "/");
            binder.GetInstance<StartSignal>().Dispatch();
            DateTime limit = DateTime.UtcNow.AddSeconds(10);
            // The wait ends on completion or on a fatal error, whichever comes first; neither
            // within 10 s fails the test.
            while (!completed && fatal == null)
            {
                Assert.True(DateTime.UtcNow < limit, "the key check never finished");
                // Each frame lets the start step's request make progress.
                PlayerLoop.RunFrame();
            }
            return (completed, fatal);
        }

        [Fact]
        public void FirstStartPinsTheServerKeyAndAnotherKeyLaterIsFatal()
        {
            var paths = new FilePaths();
            paths.Init();
            // The cache is deleted so that the first run finds no pinned key.
            File.Delete(Path.Combine(paths.PersistentDataPath, UpdateSpkiHashCacheCommand.CACHE_FILE_NAME));
            using (X509Certificate2 first = NewCertificate())
            using (X509Certificate2 second = NewCertificate())
            {
                TcpListener server = Serve(first);
                int port = ((IPEndPoint)server.LocalEndpoint).Port;
                // The first run pins the first key, and the second run checks against that pin and
                // goes on.
                Assert.Equal((true, (string)null), RunStartStep(port));
                Assert.Equal((true, (string)null), RunStartStep(port));
                server.Stop();

                // The same port keeps the URL unchanged, so only the key differs from the pinned
                // one.
                TcpListener other = Serve(second, port);
                var (completed, fatal) = RunStartStep(port);
                other.Stop();
                // The URL is cleared before the assertions, so a failing assertion does not leave
                // it set for later tests.
                PlayerPrefs.DeleteKey(ServerEnvironment.CRAFTING_SERVER_URL_KEY);
                Assert.False(completed);
                // The fatal message names the host whose key did not match.
                Assert.Contains("127.0.0.1", fatal);
            }
        }
    }
}
