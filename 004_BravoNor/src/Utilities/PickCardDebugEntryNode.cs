/*
 * Debug entry for choosing a card by name and announcing its integer value through
 * PickedCardSignal. UpdateCardNamesAndRecords can replace the name-value list at any time and
 * rebuilds the notifier children used by the uGUI menu. The legacy IMGUI renderer draws buttons
 * straight from the same list in DrawControls.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class PickCardDebugEntryNode : DebugEntryNode
    {
        public Signal<int> PickedCardSignal { get; private set; }

        private List<KeyValuePair<string, int>> CardNamesAndGuids;
        private Vector2 ControlsScrollPos;

        public PickCardDebugEntryNode()
        {
            // Starts with an empty list and no children, so the entry is a leaf until a list is
            // supplied.
            PickedCardSignal = new Signal<int>();
            CardNamesAndGuids = new List<KeyValuePair<string, int>>();
        }

        public PickCardDebugEntryNode(List<KeyValuePair<string, int>> cardNamesAndRecords)
        {
            PickedCardSignal = new Signal<int>();
            UpdateCardNamesAndRecords(cardNamesAndRecords);
        }

        public void UpdateCardNamesAndRecords(List<KeyValuePair<string, int>> cardNamesAndRecords)
        {
            // Clearing first stops children from piling up across updates; the caller's list is
            // kept by reference, not copied.
            Children.Clear();
            CardNamesAndGuids = cardNamesAndRecords;
            AddChildrenForUguiMenuRenderer();
        }

        private void AddChildrenForUguiMenuRenderer()
        {
            // Each pair gets its own child, duplicates included; a pick dispatches the pair's
            // Value, while the Key only serves as the label.
            foreach(var cardNameAndGuid in CardNamesAndGuids)
            {
                var selectedCardNameAndGuid = cardNameAndGuid;
                var child = new NotifierDebugEntryNode
                {
                    Depth = Depth + 1,
                    Parent = this,
                    Name = cardNameAndGuid.Key
                };
                child.Clicked.AddListener(() => PickedCardSignal.Dispatch(selectedCardNameAndGuid.Value));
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
            ControlsScrollPos = GUILayout.BeginScrollView(ControlsScrollPos);
            GUILayoutOption[] buttonOptions = { GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight) };

            foreach (KeyValuePair<string, int> cardNameAndGuid in CardNamesAndGuids)
            {
                if (GUILayout.Button(cardNameAndGuid.Key, buttonOptions))
                {
                    PickedCardSignal.Dispatch(cardNameAndGuid.Value);
                }
            }

            GUILayout.EndScrollView();
        }
    }
}
