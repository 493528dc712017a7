/*
 * Builds a debug list of progression nodes and starts a game at the one picked. On registration it
 * loads the nodes that share the progression name of the node currently set in GameConfig. It then
 * adds one view button per node, labelled with the node's translated name key, and listens for
 * presses. A press writes the chosen node and the cheat player settings into GameConfig and
 * dispatches ShowGameSignal.
 */
using strange.extensions.mediation.impl;
using BravoNor.Utilities;
using BravoNor.Game;
using System.Collections.Generic;
using BravoNor.Progression;

namespace BravoNor.Cheats
{
    public class DebugProgressionMapMediator : Mediator
    {
        [Inject]
        public DebugProgressionMapView View { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public ShowGameSignal ShowGameSignal { private get; set; }

        private List<ProgressionNode> ProgressionNodes;

        public override void OnRegister()
        {
            ProgressionNodes = ProgressionUtility.GetProgressionNodesForProgressionName(GameConfig.ProgressionNode.ProgressionName);
            AddNodeButtons();

            View.ButtonPressedSignal.AddListener(HandleButtonPressed);
        }

        public override void OnRemove()
        {
            View.ButtonPressedSignal.RemoveListener(HandleButtonPressed);
        }

        private void AddNodeButtons()
        {
            for (int i = 0; i < ProgressionNodes.Count; i++)
            {
                string nodeKeyName = NodeStringKeys.GetNodeNameKey(ProgressionNodes[i].NodeId);
                var localizedName = LocalizationMapper.TranslateString(nodeKeyName);

                // The loop index becomes the button's index, and HandleButtonPressed uses it to
                // look the node up directly in ProgressionNodes, so the list's order must not
                // change once the buttons exist.
                View.AddNodeButton(localizedName, i, nodeKeyName);
            }
        }

        private void HandleButtonPressed(int index)
        {
            GameConfig.ProgressionNode = ProgressionNodes[index];
            GameConfig.PlayerSelectionData.PlayerId = "10";
            GameConfig.LocalPlayerIsAI = GameConfig.CheatPlayAsAI;
            ShowGameSignal.Dispatch();
        }
    }
}
