/*
 * Moves GameConfig on to the next node of the current progression and then starts that battle.
 * FTUE progressions go through ShowGameSignal, and all others go through PlayPveBattleAgainSignal.
 * GameConfig is updated before either signal, so the next battle sees the new node.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;
using System;
using BravoNor.Progression;

namespace BravoNor.GameOver
{
    public class PlayNextBattleCommand : HeroesCommand
    {
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public ShowGameSignal ShowGameSignal { private get; set; }
        [Inject] public PlayPveBattleAgainSignal PlayPveBattleAgainSignal { private get; set; }
        [Inject] public ProgressionUtility ProgressionUtility { private get; set; }

        public override void Execute()
        {
            var currentNode = GameConfig.ProgressionNode;
            var nodesForProgression = ProgressionUtility.GetProgressionNodesForProgressionName(currentNode.ProgressionName);
            // The index is clamped to the last node. With 5 nodes, index 2 moves to 3, while index
            // 4 gives Min(4, 5) = 4 and replays the final node. NodeIndex is treated as the node's
            // position in this list.
            var nextNodeIndex = Math.Min(nodesForProgression.Count - 1, currentNode.NodeIndex + 1);
            var nextNode = nodesForProgression[nextNodeIndex];
            GameConfig.ProgressionNode = nextNode;

            GameConfig.PlayerSelectionData.PlayerId = "10";
            GameConfig.LocalPlayerIsAI = false;

            TransitionToNextBattle();
        }

        private void TransitionToNextBattle()
        {
            // The FTUE branch returns early, so exactly one of the two signals is dispatched.
            if (ProgressionUtility.InFtueProgression())
            {
                ShowGameSignal.Dispatch();
                return;
            }

            PlayPveBattleAgainSignal.Dispatch();
        }
    }
}
