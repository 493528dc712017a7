/*
 * Builds the editor-only debug entries as path/node pairs. It holds a single Persistence/Reset
 * Player entry whose click dispatches ResetPlayerSignal, which CheatsBinder maps to
 * ResetPlayerFromEditorCommand.
 */
using System.Collections;
using System.Collections.Generic;
using LanroNix;
using BravoNor.Utilities;

namespace BravoNor.Cheats
{
    public class EditorOnlyDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public ResetPlayerSignal ResetPlayerSignal { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<string,DebugEntryNode>> set = new List<KeyValuePair<string, DebugEntryNode>>();

            NotifierDebugEntryNode clearAllPlayerData = new NotifierDebugEntryNode();
            // The lambda reads the injected property when clicked, not when BuildSet runs, so
            // injection only has to be done before the first click.
            clearAllPlayerData.Clicked.AddListener(() =>
            {
                ResetPlayerSignal.Dispatch();
            });

            PushEntry(set, "Persistence/Reset Player", clearAllPlayerData);
            return set;
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }

    }
}
