/*
 * Base for debug entries that perform an action when clicked.
 */
namespace BravoNor.Utilities
{
    public abstract class ActionableEntryNode : DebugEntryNode
    {
        public abstract void HandleClicked();
    }
}
