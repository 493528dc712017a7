using UnityEngine;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Menu item for an ActionableEntryNode: selecting it runs the node's action, then shows the
    /// node's display name again since the action can change it.
    /// </summary>
    public class ActionMenuItem : BaseMenuItem
    {
        public ActionMenuItem(GameObject itemParent, GameObject menuLevelParent, ActionableEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer)
        {}

        public override void OnSelected()
        {
            base.OnSelected();
            ((ActionableEntryNode)EntryNode).HandleClicked();
            RefreshText();
        }
    }
}
