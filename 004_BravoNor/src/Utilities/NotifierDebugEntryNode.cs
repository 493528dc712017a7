/*
 * Debug entry that dispatches Clicked when pressed, either by the legacy renderer through Draw or
 * directly through HandleClicked; Draw returns false, so it never opens as a node.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class NotifierDebugEntryNode : ActionableEntryNode
    {
        public NotifierDebugEntryNode()
        {
            Clicked = new Signal();
        }

        public Signal Clicked { get; private set; }

        public override bool Draw(bool active)
        {
            if (base.Draw(active))
            {
                HandleClicked();
            }
            return false;    // Never again
        }

        public override void HandleClicked()
        {
            Clicked.Dispatch();
        }
    }
}
