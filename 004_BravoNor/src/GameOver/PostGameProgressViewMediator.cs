/*
 * Fills the post-game progress view with one node per node id in the current progression, unless
 * the game was FTUE, in which case the view is simply hidden. Each node's state comes from
 * comparing its index with an active index, which moves one past the current node after a win.
 * Node data supplies the representation type and faction used to pick an avatar. Once all nodes
 * exist, the view lays them out.
 */
using strange.extensions.mediation.impl;
using BravoNor.ProgressionScreen;
using BravoNor.Game;
using strange.extensions.signal.impl;
using BravoNor.Core.Services;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Progression;
using UnityEngine;

namespace BravoNor.GameOver
{
	public class PostGameProgressViewMediator : Mediator 
	{
        [Inject] public PostGameProgressView View { private get; set; }
        [Inject] public GameConfig GameConfig { private get; set; }
        [Inject] public ProgressionDataService ProgressionDataService { private get; set; }
        [Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
        [Inject] public NodeDataService NodeDataService { private get; set; }
        [Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void OnRegister()
        {
            var gameOverState = GameOverFlowCoordinator.GetRequest();
            // The early return means FTUE games never create nodes or call LayoutChildren.
            if (gameOverState.WasFtueGame)
            {
                View.Hide();
                return;
            }

            CreateNodes(gameOverState);
        }

        private void CreateNodes(GameOverCoordinationRequest gameOverState)
        {
            var currentNode = GameConfig.ProgressionNode;
            var progression = ProgressionDataService.GetProgressionConfig(currentNode.ProgressionName);

            // Winning on node 2 makes node 3 active, so nodes 0-2 are Completed, node 3 is
            // Playable and later nodes are Locked. Losing on node 2 keeps node 2 Playable. Winning
            // on the last node sets the active index to Count, so every node shows Completed and
            // none is Playable.
            var activeNodeIndex = gameOverState.WonGame ? currentNode.NodeIndex + 1 : currentNode.NodeIndex;
            for (var nodeIndex = 0; nodeIndex < progression.NodeIds.Count; nodeIndex++)
            {
                var nodeId = progression.NodeIds[nodeIndex];
                CreateNode(gameOverState, nodeId, nodeIndex, activeNodeIndex);
            }
            View.LayoutChildren();
        }

        private void CreateNode(GameOverCoordinationRequest gameOverState, string nodeId, int nodeIndex, int activeIndex)
        {
            var state = GetNodeState(nodeIndex, activeIndex);

            var node = NodeDataService.GetNode(nodeId);
            var nodeType = node.RepresentationConfig.Type;
            var nodeView = View.CreateNodeView(ResourceInstantiator);

            var faction = node.OpponentConfig.Parameters.Faction;
            var avatar = CreateAvatar(nodeView, nodeType, faction);
            // The label is passed as an empty string, and PlayedAs comes from the game-over
            // request.
            nodeView.SetData(string.Empty, nodeIndex, state, gameOverState.PlayedAs, avatar);
        }

        private ProgressionAvatarView CreateAvatar(ProgressionNodeView nodeView, NodeRepresentationType nodeType, FactionType faction)
        {
            var avatarPrefabPath = nodeView.GetAvatarPrefabPath(nodeType, faction);
            var avatarObject = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(avatarPrefabPath);
            var avatar = avatarObject.GetComponent<ProgressionAvatarView>();
            return avatar;
        }

        private static ProgressionNodeView.NodeState GetNodeState(int nodeIndex, int activeIndex)
        {
            // Locked is the default. Indexes below the active one become Completed, and only the
            // index equal to it becomes Playable.
            var state = ProgressionNodeView.NodeState.Locked;
            if(nodeIndex < activeIndex)
            {
                state = ProgressionNodeView.NodeState.Completed;
            }
            else if(activeIndex == nodeIndex)
            {
                state = ProgressionNodeView.NodeState.Playable;
            }
            return state;
        }
    }
}
