using System.Collections.Generic;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Builds the PVE debug menu entries: the progression map that starts a game at any node, and
    /// whether such games are played by the AI.
    /// </summary>
    public class PveMenuDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public ShowDebugPVESignal ShowDebugPVESignal { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<string, DebugEntryNode>> set = new List<KeyValuePair<string, DebugEntryNode>>();

            NotifierDebugEntryNode progressionMapNode = new NotifierDebugEntryNode();
            progressionMapNode.Clicked.AddListener(ShowDebugPVESignal.Dispatch);
            PushEntry(set, "PVE/Progression Map", progressionMapNode);

            // The toggle starts from the current flag; the map reads it when a node is picked.
            ToggleDebugEntryNode playAsAiNode = new ToggleDebugEntryNode(GameConfig.CheatPlayAsAI);
            playAsAiNode.ValueChangedSignal.AddListener(SetPlayAsAI);
            PushEntry(set, "PVE/Play As AI", playAsAiNode);

            return set;
        }

        private void SetPlayAsAI(bool playAsAI)
        {
            GameConfig.CheatPlayAsAI = playAsAI;
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }
    }
}
