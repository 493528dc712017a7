/*
 * Gives the debug menu an entry that sets DebugConfig.AsyncLoadingDelayAmount to one of a fixed
 * list of values. The list is shown in two ways. The constructor turns it once into child nodes
 * for the uGUI menu renderer, and DrawControls draws it again as buttons on every legacy
 * immediate-mode GUI pass. Either way, a click writes the chosen value straight into the shared
 * config.
 */
using BravoNor.Utilities;
using UnityEngine;
using System.Collections.Generic;

namespace BravoNor.Cheats.Automation
{
    public class SetLoadDelayAmountDebugNode : DebugEntryNode
    {
        // Unity
        Vector2 ControlsScrollPos;

        // Internal
        readonly List<float> DelayAmounts = null;
        readonly DebugConfig DebugConfig;

        public SetLoadDelayAmountDebugNode(DebugConfig debugConfig, List<float> delayAmounts)
            : base()
        {
            DebugConfig = debugConfig;
            DelayAmounts = delayAmounts;
            // This must run after both fields are assigned, because it reads DelayAmounts and its
            // lambdas capture DebugConfig. The children are fixed here, so later changes to the
            // passed list show up only in DrawControls.
            AddChildrenForUguiMenuRenderer();
        }

        void AddChildrenForUguiMenuRenderer()
        {
            for (int i = 0; i < DelayAmounts.Count; i++)
            {
                // A loop-local copy gives each lambda its own value. For [0, 0.5], the second
                // child writes 0.5, not the final loop value.
                float delayAmount = DelayAmounts[i];

                NotifierDebugEntryNode newEntry = new NotifierDebugEntryNode()
                { Depth = Depth + 1, Parent = this, Name = $"{delayAmount}" };
                
                newEntry.Clicked.AddListener(() =>
                {
                    DebugConfig.AsyncLoadingDelayAmount = delayAmount;
                });

                Children.Add(newEntry);
            }
        }

        public override bool Draw(bool active)
        {
            bool clicked = GUILayout.Button(FormattedName(active), GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));
            return clicked;
        }

        public override void DrawControls()
        {
            // The scroll position is kept in a field so it survives between OnGUI passes.
            ControlsScrollPos = GUILayout.BeginScrollView(ControlsScrollPos);

            GUILayoutOption minHeight = GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight);

            foreach (float delayAmount in DelayAmounts)
            {
                bool clicked = GUILayout.Button($"{delayAmount}", minHeight);

                if (clicked)
                {
                    DebugConfig.AsyncLoadingDelayAmount = delayAmount;
                }
            }

            GUILayout.EndScrollView();

        }
    }
}
