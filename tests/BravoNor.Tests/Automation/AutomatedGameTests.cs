using System.Linq;
using BravoNor.AutomationServer;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Cheats.Automation;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Utilities;
using BravoNor.Tests.Game;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Automation
{
    /// <summary>
    /// Requests as the automation server hands them to the app (parsed, then handled under the
    /// app's bindings with the commands a cheats build binds): StartGame loads the automated game
    /// screen, whose root (AutomatedGamePlayerRoot, AutomatedGamePlayerContext) sets an
    /// AI-against-AI match up on the requested node and starts it; the game cheats reach it.
    /// </summary>
    [Collection("PveMatch")]
    public class AutomatedGameTests
    {
        static AutomationRequest Parse(string json)
        {
            return new AutomationRequestParser().Parse(json);
        }

        [Fact]
        public void A_started_automated_game_answers_its_state_and_the_WinGame_cheat_wins_it()
        {
            using (var app = new ContextMatch(false, false))
            {
                // As AppContext binds them.
                app.App.injectionBinder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
                app.App.injectionBinder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
                var commands = new SignalCommandBinder();
                app.App.injectionBinder.injector.Inject(commands);
                new CheatsBinder().BindCommands(commands);
                var requests = new AutomationRequestHandler(app.App.injectionBinder);

                string reply = requests.HandleRequest(Parse(
                    "{\"StartGame\": {\"Type\": \"StartGame\", \"NodeId\": \"" + PveMatch.NodeId + "\", \"ProgressionId\": \"NonProgressionProgression\"}}"));
                Assert.Contains("\"Result\":\"Pass\"", reply);
                Assert.True(app.Config.LocalPlayerIsAI);

                // Until both sides have played a fighter; the AI plays on worker threads, so the
                // game is looked at between its actions.
                IInjectionBinder game = null;
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (clock.Elapsed.TotalSeconds < 60)
                {
                    PlayerLoop.RunFrame();
                    var root = Object.FindObjectOfType<AutomatedGamePlayerRoot>();
                    game = root == null ? null : ((MVCSContext)root.context).injectionBinder;
                    if (game != null && !game.GetInstance<AiActionQueue>().HasAction() && FighterOwners(game) == 2)
                    {
                        break;
                    }
                }
                Assert.Equal(2, FighterOwners(game));
                var model = game.GetInstance<GameModel>();

                string info = requests.HandleRequest(Parse("{\"Cheat\": {\"Type\": \"Cheat\", \"Command\": \"GameDebugInfo\"}}"));
                Assert.Contains("Number of Animations", info);

                Assert.Empty(game.GetInstance<History>().GetRecords().OfType<LoseRecord>());
                var controller = new AutomationServerController();
                new AutomationCheatRequestHandler(app.App.injectionBinder).StartCheat(
                    (AutomationCheatRequest)Parse("{\"Cheat\": {\"Type\": \"Cheat\", \"Command\": \"WinGame\"}}"), controller);
                LoseRecord lost = game.GetInstance<History>().GetRecords().OfType<LoseRecord>().Single();
                Assert.Equal(model.OpponentPlayerId, lost.TargetId);
                Assert.True(game.GetInstance<GameStateUtils>().IsGameOver());
                Object.DestroyImmediate(Object.FindObjectOfType<AutomatedGamePlayerRoot>().gameObject);
            }
        }

        static int FighterOwners(IInjectionBinder game)
        {
            if (game == null)
            {
                return 0;
            }
            var entities = game.GetInstance<EntityModel>();
            return game.GetInstance<History>().GetRecords().OfType<PlayCardToLanesRecord>()
                .Select(r => entities.GetEntityById(r.CardId).GetComponent<BravoNor.Engine.Components.Owner>().OwnerId).Distinct().Count();
        }
    }
}
