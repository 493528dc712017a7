using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Tree node of the debug menu. The root has a null Parent and Depth 0. Depth is set by whoever
    /// builds the tree and is not derived from Parent.
    /// </summary>
    public class DebugEntryNode
    {
        public DebugEntryNode Parent { get; set; }

        public List<DebugEntryNode> Children { get; private set; }
        public string Name { get; set; }
        // 0 is root
        public int Depth { get; set; }

        public bool IsLeaf => Children.Count == 0;
        public Vector2 ChildrenScrollPos { get; set; }

        public DebugEntryNode()
        {
            Children = new List<DebugEntryNode>();
        }

        public DebugEntryNode(DebugEntryNode parent)
        {
            Parent = parent;
            Children = new List<DebugEntryNode>();
        }
        
        public bool MatchedName(string otherName)
        {
            // The comparison is ordinal and case-sensitive.
            return otherName == Name;
        }

        // Returns a list of indexes from the root to the node.
        public List<int> UnwindCoordinates()
        {
            List<int> coordinates = new List<int>();

            // The root has no parent, so continue while we are dealing with a 
            // non-root node
            DebugEntryNode current = this;
            while(current.Parent != null)
            {
                // IndexOf returns -1 if the node is missing from its parent's Children, so the
                // coordinates stay consistent only while Parent and Children agree.
                coordinates.Add(current.Parent.Children.IndexOf(current));
                current = current.Parent;
            }
            // The root's own index is always 0. For example, the second child of the root's first
            // child gives [0, 0, 1].
            coordinates.Add(0);
            coordinates.Reverse();
            return coordinates;
        }

        public virtual bool Draw(bool active)
        {
            var pressed = GUILayout.Button(FormattedName(active), 
                GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));
            return pressed;
        }

        public virtual void DrawControls()
        {
            // A normal node has no controls.
        }

        protected string FormattedName(bool active)
        {
            // A null Name throws here when the entry is active.
            string formattedName = active ? Name.ToUpper() + " =>" : Name;
            return formattedName;
        }

        public virtual string GetDisplayName()
        {
            // The normal message to display as a menu item
            return Name;
        }
    }
}
