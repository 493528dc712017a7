using System.Linq;
using BravoNor.AutomationServer;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Cheats.Automation;
using BravoNor.Engine;
using BravoNor.Engine.Components;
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
    /// A StartGame request as the automation server hands it to the app (parsed, then handled
    /// under the app's bindings with the commands a cheats build binds): the app loads the
    /// automated game screen, whose root (AutomatedGamePlayerRoot, AutomatedGamePlayerContext)
    /// plays an AI-against-AI match on the requested node until a player loses.
    /// </summary>
    [Collection("PveMatch")]
    public class AutomatedGameTests
    {
        [Fact]
        public void A_StartGame_request_plays_an_automated_game_to_a_loss()
        {
            var app = new ContextMatch(false, false);
            // As AppContext binds them.
            app.App.injectionBinder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            app.App.injectionBinder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
            var commands = new SignalCommandBinder();
            app.App.injectionBinder.injector.Inject(commands);
            new CheatsBinder().BindCommands(commands);

            string reply = new AutomationRequestHandler(app.App.injectionBinder).HandleRequest(new AutomationRequestParser().Parse(
                "{\"StartGame\": {\"Type\": \"StartGame\", \"NodeId\": \"" + PveMatch.NodeId + "\", \"ProgressionId\": \"NonProgressionProgression\"}}"));
            Assert.Contains("\"Result\":\"Pass\"", reply);
            Assert.True(app.Config.LocalPlayerIsAI);

            IInjectionBinder game = null;
            LoseRecord lost = null;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (lost == null && clock.Elapsed.TotalSeconds < 60)
            {
                PlayerLoop.RunFrame();
                var root = Object.FindObjectOfType<AutomatedGamePlayerRoot>();
                game = root == null ? null : ((MVCSContext)root.context).injectionBinder;
                // The AI plays on worker threads: the history is read between its actions.
                if (game != null && !game.GetInstance<AiActionQueue>().HasAction())
                {
                    lost = game.GetInstance<History>().GetRecords().OfType<LoseRecord>().FirstOrDefault();
                }
            }
            Assert.NotNull(lost);
            var model = game.GetInstance<GameModel>();
            Assert.Equal(PveMatch.NodeId, app.Config.ProgressionNode.NodeId);
            Assert.Contains(lost.TargetId, new[] { model.LocalPlayerId, model.OpponentPlayerId });
            Assert.True(game.GetInstance<EntityModel>().GetEntityById(lost.TargetId).GetComponent<Health>().CalculateHealth() <= 0);
        }
    }
}
