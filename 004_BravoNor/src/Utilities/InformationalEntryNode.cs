/*
 * Debug entry that shows its name as a plain box; Draw always returns false, so it never opens.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class InformationalEntryNode : DebugEntryNode
    {
        public InformationalEntryNode()
        {
        }

        public override bool Draw(bool active)
        {
            GUILayout.Box(Name, new GUILayoutOption[] { });
            return false;
        }
    }
}
