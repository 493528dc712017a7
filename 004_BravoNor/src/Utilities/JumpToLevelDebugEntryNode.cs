/*
 * Debug entry that lists progression nodes in the given order and announces the chosen one through
 * UnlockToSignal. For the uGUI menu it builds one notifier child per node at construction. For the
 * legacy IMGUI renderer, DrawControls draws a scrolling button list from the same list.
 */
using System.Collections.Generic;
using BravoNor.Progression;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class JumpToLevelDebugEntryNode : DebugEntryNode
    {
        public Signal<ProgressionNode> UnlockToSignal { get; private set; }

        private readonly List<ProgressionNode> OrderedNodes;
        private Vector2 ControlsScrollPos;

        public JumpToLevelDebugEntryNode(List<ProgressionNode> orderedNodes)
        {
            UnlockToSignal = new Signal<ProgressionNode>();
            OrderedNodes = orderedNodes;
            AddChildrenForUguiMenuRenderer();
        }

        private void AddChildrenForUguiMenuRenderer()
        {
            // Children are built once, so later changes to the passed list show in DrawControls
            // but not in the child nodes.
            foreach(var progressionNode in OrderedNodes)
            {
                // A per-iteration copy gives each child's click handler its own node.
                var selectedProgressionNode = progressionNode;
                var child = new NotifierDebugEntryNode
                {
                    Depth = Depth + 1,
                    Parent = this,
                    Name = progressionNode.NodeId,
                };
                child.Clicked.AddListener(() => UnlockToSignal.Dispatch(selectedProgressionNode));
                Children.Add(child);
            }
        }

        public override bool Draw(bool active)
        {
            var pressed = GUILayout.Button(FormattedName(active), GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));
            return pressed;
        }

        public override void DrawControls()
        {
            // BeginScrollView returns the updated scroll offset, which is stored so scrolling
            // persists across frames.
            ControlsScrollPos = GUILayout.BeginScrollView(ControlsScrollPos);
            GUILayoutOption[] buttonOptions = { GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight) };

            foreach (ProgressionNode node in OrderedNodes)
            {
                if (GUILayout.Button(node.NodeId, buttonOptions))
                {
                    UnlockToSignal.Dispatch(node);
                }
            }

            GUILayout.EndScrollView();
        }
    }
}
