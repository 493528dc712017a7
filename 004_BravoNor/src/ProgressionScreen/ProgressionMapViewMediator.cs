/*
 * Builds the node views for the progression currently selected in the navigation model and turns
 * node presses into a play signal. On register it loads that progression's config and node list.
 * For each node that has an attach point it works out the node's state, creates the view, an
 * avatar and possibly a static hero pose, and subscribes to the view's pressed signal. Those
 * subscriptions are kept so OnRemove can detach them. A press, or SelectFirstPlayableNode, plays a
 * click sound and dispatches the chosen ProgressionNode.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Progression;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionMapViewMediator : Mediator
    {
        [Inject]
        public ProgressionMapView View { private get; set; }

        [Inject]
        public ProgressionNavigationModel Model { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public ProgressionDataService ProgressionDataService { private get; set; }

        [Inject]
        public PvEProgressTracker PvEProgressTracker { private get; set; }

        [Inject]
        public NodeDataService NodeDataService { private get; set; }

        [Inject]
        public SoundManagerInterface SoundManager { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public ShowWhatsAfterProgressionScreenSignal PlaySignal { private get; set; }

        /// <summary>
        /// Ordered nodes of the current progression; positions in this list are the values that
        /// reach HandleNodeButtonPress.
        /// </summary>
        private List<ProgressionNode> ProgressionNodes;

        /// <summary>
        /// Every pressed signal this mediator listens to, so each listener can be removed in
        /// OnRemove.
        /// </summary>
        private readonly List<Signal<int>> RegisteredSignals = new List<Signal<int>>();

        private ProgressionConfig ProgressionConfig;

        public override void OnRegister()
        {
            base.OnRegister();

            string progressionName = Model.GetCurrentProgressionName();
            ProgressionConfig = ProgressionDataService.GetProgressionConfig(progressionName);

            ProgressionNodes = ProgressionUtility.GetProgressionNodesForProgressionName(progressionName);

            CreateNodeViews();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            for (int i = 0; i < RegisteredSignals.Count; i++)
            {
                var signal = RegisteredSignals[i];
                signal.RemoveListener(HandleNodeButtonPress);
            }
            RegisteredSignals.Clear();
        }

        private void CreateNodeViews()
        {
            // Stops at the shorter of the node list and the attach point list, e.g. 6 nodes on a
            // map with 5 attach points build 5 views and the sixth node gets none.
            for (int i = 0; i < ProgressionNodes.Count && i < View.NodeAttachPoints.Count; i++)
            {
                string nodeId = ProgressionNodes[i].NodeId;
                ProgressionNodeView.NodeState currentNodeState = DetermineCurrentNodeState(ProgressionNodes[i]);

                ProgressionNodeView node = View.CreateNode(i, ResourceInstantiator);

                NodeRepresentationType avatarType;
                string repConfigId;

                // The progression's own representation list is used only when it has exactly one
                // entry per node. Each string is then parsed as a NodeRepresentationType name, and
                // Enum.Parse throws on an unknown name, while every node shares the progression's
                // hero id. Otherwise each node's own representation config supplies both values.
                if (ProgressionConfig.RepresentationTypes.Count == ProgressionNodes.Count)
                {
                    avatarType =
                        (NodeRepresentationType) System.Enum.Parse(typeof (NodeRepresentationType),
                            ProgressionConfig.RepresentationTypes[i]);
                    repConfigId = ProgressionConfig.HeroId;
                }
                else
                {
                    NodeConfig nodeConfigRep = NodeDataService.GetNode(nodeId);
                    avatarType = nodeConfigRep.RepresentationConfig.Type;
                    repConfigId = nodeConfigRep.RepresentationConfig.Id;
                }

                // The node config is fetched here for its opponent faction, which picks the avatar
                // prefab and the view's icons and base.
                NodeConfig nodeConfig = NodeDataService.GetNode(nodeId);
                FactionType faction = nodeConfig.OpponentConfig.Parameters.Faction;

                ProgressionAvatarView avatar = CreateAvatarView(avatarType, faction, node);

                ConfigureNodeView(node, nodeConfig, avatarType, repConfigId, currentNodeState, avatar, i);
            }
        }

        private void ConfigureNodeView(ProgressionNodeView nodeView, NodeConfig nodeData, NodeRepresentationType avatarType, string repConfigId,
            ProgressionNodeView.NodeState currentNodeState, ProgressionAvatarView avatar, int index)
        {
            nodeView.SetData(ProgressionNodes[index].NodeId, ProgressionNodes[index].NodeIndex,
                currentNodeState, nodeData.OpponentConfig.Parameters.Faction, avatar);
            // The view dispatches its NodeIndex, which SetData received from
            // ProgressionNodes[index], and HandleNodeButtonPress uses that value as a list
            // position.
            nodeView.PressedSignal.AddListener(HandleNodeButtonPress);
            RegisteredSignals.Add(nodeView.PressedSignal);

            AutomationFindable automationFindable = nodeView.gameObject.GetComponent<AutomationFindable>();
            if (automationFindable != null)
            {
                // append the index and the id to the node view's automation id
                automationFindable.AutomationId += "_" + index + "_" + nodeData.Id;
            }

            // Only StaticHeroPose nodes get a hero model; this runs after SetData so the hero is
            // dimmed for the state already set.
            if (avatarType == NodeRepresentationType.StaticHeroPose)
            {
                AttachHeroToNode(nodeView, repConfigId);
            }
        }

        private void AttachHeroToNode(ProgressionNodeView nodeView, string repConfigId)
        {
            // load the in scene prefab for the hero
            string path = "Prefabs/Heroes/StaticPose/" + repConfigId;
            GameObject hero = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(path);
            // A null instance leaves the node without a hero.
            if (null != hero)
            {
                nodeView.AttachHero(hero);
            }
        }

        private ProgressionAvatarView CreateAvatarView(NodeRepresentationType avatarType, FactionType faction, ProgressionNodeView nodeView)
        {
            string path = nodeView.GetAvatarPrefabPath(avatarType, faction);
            var avatar = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(path);

            return avatar.GetComponent<ProgressionAvatarView>();
        }

        /// <summary>
        /// The node whose id matches the game config's current node is Playable whatever its wins;
        /// any other node is Completed with a nonzero win count and Locked with zero.
        /// </summary>
        private ProgressionNodeView.NodeState DetermineCurrentNodeState(ProgressionNode node)
        {
            if (node.NodeId == GameConfig.ProgressionNode.NodeId)
            {
                return ProgressionNodeView.NodeState.Playable;
            }

            int wins = PvEProgressTracker.GetWins(node.ProgressionId, node.NodeIndex);

            return wins == 0
                ? ProgressionNodeView.NodeState.Locked
                : ProgressionNodeView.NodeState.Completed;
        }

        /// <summary>
        /// Acts as a press on the first Playable node in list order, scanning every node, not only
        /// those that got a view; if none is Playable nothing happens.
        /// </summary>
        public void SelectFirstPlayableNode()
        {
            for (int i = 0; i < ProgressionNodes.Count; i++)
            {
                if (DetermineCurrentNodeState(ProgressionNodes[i]) != ProgressionNodeView.NodeState.Playable)
                {
                    continue;
                }
                HandleNodeButtonPress(i);
                break;
            }
        }

        /// <summary>
        /// nodeIndex must be a valid position in ProgressionNodes; the dispatched node is the entry
        /// at that position.
        /// </summary>
        private void HandleNodeButtonPress(int nodeIndex)
        {
            SoundManager.GenericSoundEvent("Play_GUI_ProgressionScreen_ProgressionNode_Click");
            ProgressionNode node = ProgressionNodes[nodeIndex];
            PlaySignal.Dispatch(node);
        }
    }
}
