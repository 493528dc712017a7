using System.Linq;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Tests.Collection;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// A match's end through the game-over flow, in the app as its start leaves it.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class GameOverFlowTests
    {
        /// <summary>
        /// A new player's first battle (the FTUE progression's node) played out by the game
        /// context under the started app; its result is dispatched as GameOverEffectAnimation
        /// dispatches it, the game-over flow shows the won/lost screen's prefab to its end and
        /// persists the node's silver in the inventory.
        /// </summary>
        [Fact]
        public void The_first_battle_ends_through_the_game_over_flow_and_its_silver_is_kept()
        {
            using var app = new RunningApp(AppStartStage.InitScreenHidden);
            app.Get<ProgressionUtility>().SetGameConfigWithFtueProgression();
            app.Get<GameConfig>().LocalPlayerIsAI = true;
            var inventory = app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory();
            int silver = inventory.SilverAcquired;
            bool wonLostScreenDone = false;
            app.Get<YouWonLostScreenDismissedSignal>().AddListener(() => wonLostScreenDone = true);

            var root = new GameObject("GameRoot").AddComponent<GameRoot>();
            try
            {
                IInjectionBinder game = ((MVCSContext)root.context).injectionBinder;
                bool setup = false;
                game.GetInstance<GameSetupCompleteSignal>().AddListener(() => setup = true);
                Assert.True(RunningApp.RunFramesUntil(() => setup, 20), "the match is set up");
                root.SendStartGameSignal();
                var history = game.GetInstance<History>();
                Assert.True(RunningApp.RunFramesUntil(() => history.GetRecords().OfType<LoseRecord>().Any(), 60), "the match ends");
                var lost = history.GetRecords().OfType<LoseRecord>().First();

                if (lost.TargetId == game.GetInstance<GameModel>().LocalPlayerId)
                {
                    game.GetInstance<GameLostSignal>().Dispatch(MatchResult.Loss);
                }
                else
                {
                    game.GetInstance<GameWonSignal>().Dispatch(MatchResult.Win);
                }
                RunningApp.RunFramesUntil(() => false, 1);

                var request = app.Get<BravoNor.GameOver.GameOverFlowCoordinator>().GetRequest();
                Assert.True(request.WasFtueGame);
                Assert.True(request.GameRewards.Silver > 0);
                Assert.True(wonLostScreenDone, "the won/lost screen's prefab played to its end");
                Assert.Equal(silver + request.GameRewards.Silver, app.Get<PlayerInventoryHolder>().GetLocalPlayerInventory().SilverAcquired);
            }
            finally
            {
                Object.DestroyImmediate(root.gameObject);
            }
        }
    }
}
