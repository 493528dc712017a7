using System;
using System.Collections.Generic;
using BravoNor.Application;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Shows the debug menu on the view's swipe and hides it on the next. Each show builds a new
    /// tree: the scope commands answer the entries request with path and node pairs, and each
    /// node goes under the root at its path ("Quests/FU Queue/x"), siblings ordered by name.
    /// </summary>
    public class DebugMenuMediator : Mediator
    {
        [Inject]
        public DebugMenuComponent View { private get; set; }

        [Inject]
        public RequestDebugEntriesSignal RequestDebugEntriesSignal { private get; set; }

        [Inject]
        public AddDebugEntriesSignal AddDebugEntriesSignal { private get; set; }

        [Inject]
        public DebugEntryHasChangedSignal DebugEntryHasChangedSignal { private get; set; }

        /// <summary>
        /// The tree on screen; null while the menu is hidden.
        /// </summary>
        private DebugEntryNode RootEntry;

        public override void OnRegister()
        {
            View.ShowOrHideMenuGestureDetected.AddListener(ShowOrHideMenu);
            AddDebugEntriesSignal.AddListener(AddEntries);
            DebugEntryHasChangedSignal.AddListener(RebuildShownMenu);
        }

        public override void OnRemove()
        {
            View.ShowOrHideMenuGestureDetected.RemoveListener(ShowOrHideMenu);
            AddDebugEntriesSignal.RemoveListener(AddEntries);
            DebugEntryHasChangedSignal.RemoveListener(RebuildShownMenu);
        }

        private void ShowOrHideMenu()
        {
            if (RootEntry == null)
            {
                ShowMenu();
            }
            else
            {
                RootEntry = null;
                View.HideMenu();
            }
        }

        private void RebuildShownMenu()
        {
            if (RootEntry != null)
            {
                ShowMenu();
            }
        }

        private void ShowMenu()
        {
            RootEntry = new DebugEntryNode { Name = "Root", Depth = 0 };
            RequestDebugEntriesSignal.Dispatch();
            View.ShowMenu(RootEntry);
        }

        /// <summary>
        /// Entries that come after the menu was shown (the quest group waits for its file) redraw
        /// it; entries that come while it is hidden are dropped.
        /// </summary>
        private void AddEntries(List<KeyValuePair<string, DebugEntryNode>> entries)
        {
            // A scope command whose builder returned nothing dispatches null.
            if (RootEntry == null || entries == null)
            {
                return;
            }
            foreach (var entry in entries)
            {
                AddEntry(entry.Key, entry.Value);
            }
            View.ShowMenu(RootEntry);
        }

        private void AddEntry(string path, DebugEntryNode node)
        {
            string[] names = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            DebugEntryNode parent = RootEntry;
            for (int i = 0; i < names.Length - 1; i++)
            {
                DebugEntryNode group = parent.Children.Find(child => child.MatchedName(names[i]));
                if (group == null)
                {
                    group = new DebugEntryNode(parent) { Name = names[i], Depth = parent.Depth + 1 };
                    AddChild(parent, group);
                }
                parent = group;
            }
            node.Parent = parent;
            node.Name = names[names.Length - 1];
            node.Depth = parent.Depth + 1;
            AddChild(parent, node);
        }

        private static void AddChild(DebugEntryNode parent, DebugEntryNode child)
        {
            int index = parent.Children.FindIndex(sibling => string.CompareOrdinal(sibling.Name, child.Name) > 0);
            parent.Children.Insert(index < 0 ? parent.Children.Count : index, child);
        }
    }
}
