using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Tests.App;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Automation
{
    /// <summary>
    /// The automation server as the start sequence starts it (StartAutomationServerCommand, on the
    /// port of the automationServerPort setting), driven by a client on 127.0.0.1 with
    /// length-prefixed JSON requests. Bound as AutomationBinder binds it, over the shipped cards.
    /// </summary>
    public class AutomationServerTests
    {
        class StartSignal : Signal { }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The server listens from its own thread, so the first tries may come before it does.
        /// </summary>
        static TcpClient Connect(int port)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (true)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(IPAddress.Loopback, port);
                    return client;
                }
                catch (SocketException) when (clock.Elapsed.TotalSeconds < 10)
                {
                    client.Dispose();
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        static void Send(NetworkStream stream, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
            stream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// Runs frames (the server hands requests to the main thread) until a whole reply arrived.
        /// </summary>
        static Dictionary<string, object> Receive(NetworkStream stream)
        {
            var received = new List<byte>();
            var buffer = new byte[4096];
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (received.Count < 4 || received.Count < 4 + BitConverter.ToInt32(received.GetRange(0, 4).ToArray(), 0))
            {
                Assert.True(clock.Elapsed.TotalSeconds < 10, "no reply from the automation server");
                PlayerLoop.RunFrame();
                while (stream.DataAvailable)
                {
                    int count = stream.Read(buffer, 0, buffer.Length);
                    for (int i = 0; i < count; i++)
                    {
                        received.Add(buffer[i]);
                    }
                }
                System.Threading.Thread.Sleep(2);
            }
            string json = Encoding.UTF8.GetString(received.ToArray(), 4, received.Count - 4);
            var reply = (Dictionary<string, object>)new JsonWrapper().Deserialize(json);
            return (Dictionary<string, object>)reply["ResponseMessage"];
        }

        [Fact]
        public void CardListAndUserIdAreAnsweredOverTcpByTheServerTheStartSequenceStarts()
        {
            IInjectionBinder binder = AppBindings.Create();
            var mapper = new CardDataMapper();
            binder.Bind<CardDataProvider>().ToValue(mapper);
            binder.Bind<CardDataSetter>().ToValue(mapper);
            binder.Bind<CardDataLoaderAndMapper>().ToSingleton();
            binder.Bind<LoadAllCardDataCommand>();
            binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
            binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
            binder.Bind<FilePaths>().ToSingleton();
            binder.Bind<CsvUtilFactory>().ToSingleton();
            binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().ToSingleton();
            binder.Bind<LocalizationMapper>().ToSingleton();
            binder.Bind<GameObjectInstantiator>().To<SimpleUnityGameObjectInstantiator>().ToSingleton();
            binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton().ToName(BravoNor.Application.AppContext.AppRootBindingNames.ResourceLoader);
            binder.Bind<ProgressionDataService>().To<UnityProgressionDataService>().ToSingleton();
            binder.GetInstance<LoadAllCardDataCommand>().Execute();
            var identity = new IdentityProvider();
            identity.SetIdentity("automation-user", "automation-token");
            binder.Bind<IdentityProvider>().ToValue(identity);
            AutomationBinder.GetInstance().BindInjections(binder);

            int port = FreePort();
            binder.GetInstance<PlayerPrefsProvider>().SetInt(StartAutomationServerCommand.AUTOMATION_SERVER_PORT_KEY, port);
            var commands = new SignalCommandBinder();
            binder.injector.Inject(commands);
            binder.Bind<StartSignal>().ToSingleton();
            commands.Bind<StartSignal>().To<StartAutomationServerCommand>();
            binder.GetInstance<StartSignal>().Dispatch();
            // Read at once by the command; other tests' start sequences must not start a server.
            binder.GetInstance<PlayerPrefsProvider>().DeleteKey(StartAutomationServerCommand.AUTOMATION_SERVER_PORT_KEY);

            using (TcpClient client = Connect(port))
            {
                NetworkStream stream = client.GetStream();

                Send(stream, "{\"GetUserId\": {\"Type\": \"GetUserId\"}}");
                Dictionary<string, object> user = Receive(stream);
                Assert.Equal("Pass", user["Result"]);
                Assert.Equal("automation-user", user["UserId"]);

                Send(stream, "{\"GetCardList\": {\"Type\": \"GetCardList\"}}");
                Dictionary<string, object> cards = Receive(stream);
                Assert.Equal("Pass", cards["Result"]);
                var list = (List<object>)cards["CardList"];
                var shipped = new List<CardData>();
                mapper.GetAllCards(shipped);
                Assert.Equal(shipped.Count, list.Count);
                var shooter = (Dictionary<string, object>)list.Find(card => Convert.ToInt32(((Dictionary<string, object>)card)["Guid"]) == 102);
                Assert.Equal(mapper.GetCardData(102).Faction.ToString(), shooter["Faction"]);
            }
        }

        /// <summary>
        /// The automation server as AutomationBinder binds it, with no cards or identity, started
        /// on a free port.
        /// </summary>
        static int StartServer()
        {
            IInjectionBinder binder = AppBindings.Create();
            binder.Bind<GameObjectInstantiator>().To<SimpleUnityGameObjectInstantiator>().ToSingleton();
            binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton().ToName(BravoNor.Application.AppContext.AppRootBindingNames.ResourceLoader);
            binder.Bind<ProgressionDataService>().To<UnityProgressionDataService>().ToSingleton();
            AutomationBinder.GetInstance().BindInjections(binder);
            int port = FreePort();
            binder.GetInstance<AutomationServerControllerInterface>().StartServer(port);
            return port;
        }

        [Fact]
        public void A_drag_whose_points_cannot_be_resolved_is_answered_Fail()
        {
            using (TcpClient client = Connect(StartServer()))
            {
                NetworkStream stream = client.GetStream();
                Send(stream, "{\"DragAndDrop\": {\"Type\": \"DragAndDrop\", \"Id\": \"Card\"}}");
                Assert.Equal("Fail", Receive(stream)["Result"]);
            }
        }

        [Fact]
        public void A_cheat_that_fails_is_answered_Fail()
        {
            using (TcpClient client = Connect(StartServer()))
            {
                NetworkStream stream = client.GetStream();
                Send(stream, "{\"Cheat\": {\"Type\": \"Cheat\", \"Command\": \"SpeedUpGame\", \"Parameter\": \"fast\"}}");
                Assert.Equal("Fail", Receive(stream)["Result"]);
            }
        }

        /// <summary>
        /// A number in a request sets an int field (the pack stats' iterations), as it sets a
        /// float one.
        /// </summary>
        [Fact]
        public void A_number_in_a_request_sets_its_int_field()
        {
            var request = (AutomationGetPackOpeningStatsRequest)new AutomationRequestParser().Parse(
                "{\"GetPackOpeningStats\": {\"Type\": \"GetPackOpeningStats\", \"PackId\": \"PlantsPack\", \"Command\": \"OneOfEachCard\", \"Iterations\": 3}}");
            Assert.Equal(3, request.Iterations);
            Assert.Equal(AutomationPackOpeningCommandType.OneOfEachCard, request.Command);
        }
    }
}
