/*
 * A menu item that, when selected, has MenuLevel build a column for its node's children under the
 * same level parent, and removes that column when it is deselected or destroyed. A second
 * selection while the column exists does nothing.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public class SubMenu : BaseMenuItem
    {
        private MenuLevel Menu;
        
        public SubMenu(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer, SubMenu parentMenuItem = null): base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, parentMenuItem)
        {
        }

        public override void OnSelected()
        {
            if (this.Menu != null) {
                return;
            }
            
            base.OnSelected();
            this.Menu = MenuLevel.CreateMenuLevel (this.MenuLevelParent, this.EntryNode, DebugMenuRenderer, this);
        }

        public override void OnDeselected()
        {
            base.OnDeselected();
            this.Menu.Destroy();
            this.Menu = null;
        }

        /// <summary>
        /// The child column is destroyed before the base item, so columns nested under it go first.
        /// </summary>
        public override void Destroy ()
        {
            if (this.Menu != null) {
                this.Menu.Destroy();
            }
            base.Destroy();
        }
    }
}
