/*
 * Draws a debug entry tree with Unity's immediate-mode GUI as side-by-side scrolling columns, and
 * opens only the selected path. DrawTree stores the menu and the root and turns drawing on. Each
 * OnGUI then styles the skin, opens one horizontal area and recurses through DrawChildren, which
 * draws one column per level. ActiveChain holds the selected child index for each depth and is
 * replaced whenever a clicked entry reports its coordinates.
 */
using BravoNor.Utilities.DebugMenu;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class ActiveOnlyRenderer : MonoBehaviour, DebugRenderer
    {
        private readonly OldGuiMenuStyler Style = new OldGuiMenuStyler();
        private bool Enabled;
        /// <summary>
        /// Reset leaves this as [0]. Children of the root sit at depth 1, so after a Reset no child
        /// is active.
        /// </summary>
        private List<int> ActiveChain = new List<int>();
        private DebugEntryNode Root;
        private DebugMenuComponent Menu;

        public static ActiveOnlyRenderer GetInstance(GameObject parent)
        {
            return parent.AddComponent<ActiveOnlyRenderer>();
        }

        private void OnGUI()
        {
            if (!Enabled)
            {
                return;
            }
            Draw (Menu, Root);
        }

        public void DrawTree(DebugMenuComponent menu, DebugEntryNode root)
        {
            Root = root;
            Menu = menu;
            Enabled = true;
        }

        public void Disable()
        {
            Enabled = false;
        }

        private void Draw(DebugMenuComponent menu, DebugEntryNode root)
        {
            // RevertStyle at the end undoes these skin changes, so GUI.skin differs only while
            // this menu is being laid out.
            Style.TryInit(menu);
            Style.ApplyStyle(menu);
            GUILayout.BeginArea(new Rect(LegacyGuiDebugRendererConstants.ORIGIN_X, LegacyGuiDebugRendererConstants.ORIGIN_Y, Screen.width, LegacyGuiDebugRendererConstants.ColumnHeight));
            GUILayout.BeginHorizontal();

            DrawChildren(root);

            GUILayout.EndHorizontal();
            GUILayout.EndArea();
            Style.RevertStyle();


        }

        public void Reset()
        {
            ActiveChain.Clear ();
            // we always select the root by default
            ActiveChain.Add (0);
        }

        private void SetActiveCoords(List<int> newChain)
        {
            ActiveChain = newChain;
        }

        /// <summary>
        /// Example: the chain [0, 2, 1] makes the root's third child active (depth 1, index 2),
        /// then that node's second child (depth 2, index 1). Depths past the end of the chain are
        /// never active.
        /// </summary>
        private bool NodeIsActive(int depth, int index)
        {
            if (depth >= ActiveChain.Count)
            {
                return false;
            }

            return ActiveChain [depth] == index;
        }

        private void DrawSingle(DebugEntryNode entry, bool active)
        {
            if(entry.Draw (active))
            {
                // The chain is replaced in the middle of the loop, so later siblings in this
                // column are already tested against the new chain.
                var coords = entry.UnwindCoordinates ();
                SetActiveCoords (coords);
            }
        }

        private void DrawChildren(DebugEntryNode entry)
        {
            int retractedIndex = -1;
            entry.ChildrenScrollPos = GUILayout.BeginScrollView (entry.ChildrenScrollPos, GUILayout.Width(LegacyGuiDebugRendererConstants.ColumnWidth), GUILayout.Height(LegacyGuiDebugRendererConstants.ColumnHeight));
            for (int i = 0; i < entry.Children.Count; i++)
            {
                var isActive = NodeIsActive (entry.Children [i].Depth, i);
                DrawSingle (entry.Children [i], isActive);
                if(isActive)
                {
                    retractedIndex = i;
                }
            }
            GUILayout.EndScrollView ();

            // Only the last active child opens. A leaf shows its controls; otherwise its children
            // form the next column to the right.
            if(retractedIndex != -1)
            {
                var child = entry.Children [retractedIndex];
                if (child.IsLeaf)
                {
                    child.DrawControls ();
                }
                else
                {
                    DrawChildren (child);
                }
            }
        }

    }
}
