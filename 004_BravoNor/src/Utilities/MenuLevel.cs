
/*
 * Builds and owns one vertically scrolling column of the debug menu. CreateMenuLevel makes a
 * ScrollRect with a masked viewport and a content panel laid out by a VerticalLayoutGroup, and
 * parents it under the given root. It then turns each direct child of the entry node into a menu
 * item inside that panel. Every item's selection signal is routed back to this level, which keeps
 * track of one selected item and deselects the previous one when another is picked. Destroy
 * removes the items and the column's GameObject together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Utilities;
using UnityEngine.Events;

namespace BravoNor.Utilities {
    public class MenuLevel {
        /// <summary>
        /// The scroll rect at the top of this column; destroying it takes the viewport, panel and
        /// item objects under it along.
        /// </summary>
        private GameObject MenuLevelRoot;
        private UguiDebugMenuRenderer DebugMenuRenderer;

        /// <summary>
        /// Item last reported through its SelectedSignal; null before any selection and after
        /// Destroy.
        /// </summary>
        private BaseMenuItem SelectedMenuItem;
        /// <summary>
        /// One item per direct child of the level's node, kept in the node's child order.
        /// </summary>
        private readonly List<BaseMenuItem> MenuItems = new List<BaseMenuItem>();

        public MenuLevel() {
        }
        
        /// <summary>
        /// Items are destroyed before the column's root object, so a SubMenu item can first tear
        /// down any child column it opened; the list is cleared and the selection dropped so no
        /// stale item is deselected later.
        /// </summary>
        public void Destroy() {
            foreach (BaseMenuItem menuItem in MenuItems) {
                menuItem.Destroy();
            }
            MenuItems.Clear();
            GameObject.Destroy(MenuLevelRoot);
            SelectedMenuItem = null;
        }
        
        // ITEM PARENT IS THE PANEL THAT HOLDS THE ITEMS
        // MENU LEVEL PARENT IS THE GAMEOBJECT THAT REPRESENTS THIS ENTIRE LEVEL
        public static MenuLevel CreateMenuLevel(GameObject menuRoot, DebugEntryNode rootNode, UguiDebugMenuRenderer debugMenuRenderer, SubMenu parentMenuItem = null) {
            // Basic Scroll Rect
            Vector2 scrollRectSize = new Vector2(debugMenuRenderer.MenuLayerWidth, 0.5f * Screen.height);
            // The column is MenuLayerWidth wide and half the screen tall, e.g. 301 x 384 on a
            // 1024x768 screen.
            GameObject scrollRectGo = new GameObject(string.Format("Menu Level {0} Scroll Rect", rootNode.Name));
            ScrollRect rect = scrollRectGo.AddComponent<ScrollRect>();
            // Scrolls vertically only; the outer menu area scrolls sideways across columns.
            rect.horizontal = false;
            rect.scrollSensitivity = 30;
            scrollRectGo.transform.SetParent(menuRoot.transform, false);
            RectTransform rectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(scrollRectGo);
            rectTransform.sizeDelta = scrollRectSize;
            // Viewport
            GameObject viewPortGo = new GameObject("ViewPort");
            viewPortGo.transform.SetParent(scrollRectGo.transform, false);
            RectTransform viewPortRect = UguiDebugMenuRenderer.AddTopLeftRectTransform(viewPortGo);
            viewPortRect.sizeDelta = scrollRectSize;
            rect.viewport = viewPortRect;
            // A nearly transparent Image gives the Mask a graphic to clip with while staying
            // effectively invisible.
            Image image = viewPortGo.AddComponent<Image>();
            image.color = new Color(0, 0, 0, 0.01f);
            viewPortGo.AddComponent<Mask>();

            // Content Panel
            GameObject contentPanel = new GameObject("Panel");
            contentPanel.transform.SetParent(viewPortGo.transform, false);
            RectTransform panelRect = UguiDebugMenuRenderer.AddTopLeftRectTransform(contentPanel);
            // The starting height is screen-tall, but the ContentSizeFitter below resets it to the
            // items' preferred total height.
            panelRect.sizeDelta = new Vector2(debugMenuRenderer.MenuLayerWidth, Screen.height);
            ContentSizeFitter contentSizeFitter = contentPanel.AddComponent<ContentSizeFitter>();
            contentSizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            VerticalLayoutGroup layoutGroup = contentPanel.AddComponent<VerticalLayoutGroup>();
            layoutGroup.childAlignment = TextAnchor.UpperCenter;
            // Spacing follows screen height: ScreenScale is height/768, so it is 1 at 768 pixels
            // and 2 at 1536.
            layoutGroup.spacing = 1 * debugMenuRenderer.ScreenScale;
            layoutGroup.childForceExpandWidth = false;
            layoutGroup.childForceExpandHeight = false;

            rect.content = panelRect;
            // minWidth keeps a parent layout group from squeezing the column below one layer
            // width.
            LayoutElement layoutElement = scrollRectGo.AddComponent<LayoutElement>();
            layoutElement.minWidth = debugMenuRenderer.MenuLayerWidth;

            MenuLevel menu = new MenuLevel() {
                MenuLevelRoot = scrollRectGo,
                DebugMenuRenderer = debugMenuRenderer
            };
            // Entries are added after the object initializer so that MenuItemForNode can already
            // read DebugMenuRenderer.
            menu.AddEntries(contentPanel, menuRoot, rootNode, parentMenuItem);
            return menu;
        }

        /// <summary>
        /// Items go into itemParent, the content panel, while menuLevelParent is handed on so
        /// submenus can add their own columns next to this one; grandchildren get no items until a
        /// SubMenu is selected.
        /// </summary>
        private void AddEntries(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode root, SubMenu parentMenuItem = null) {
            foreach (DebugEntryNode node in root.Children) {
                BaseMenuItem menuItem = MenuItemForNode(itemParent, menuLevelParent, node, parentMenuItem);
                menuItem.SelectedSignal.AddListener(HandleMenuItemSelected);
                MenuItems.Add(menuItem);
            }
        }

        /// <summary>
        /// The item type follows a fixed priority: any node with children becomes a SubMenu even if
        /// it also matches a later type; otherwise the first matching node type wins, and a node
        /// matching none gets a plain BaseMenuItem.
        /// </summary>
        private BaseMenuItem MenuItemForNode(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, SubMenu parentMenuItem = null) {
            if (entryNode.Children.Count > 0) {
                return new SubMenu(itemParent, menuLevelParent, entryNode, DebugMenuRenderer, parentMenuItem);
            }
            ActionableEntryNode actionableEntryNode = entryNode as ActionableEntryNode;
            if (actionableEntryNode != null) {
                return new ActionMenuItem(itemParent, menuLevelParent, actionableEntryNode, DebugMenuRenderer);
            }
            AbstractDataDebugEntryNode dataDebugEntryNode = entryNode as AbstractDataDebugEntryNode;
            if (dataDebugEntryNode != null) {
                return new IncrementableDataMenuItem(itemParent, menuLevelParent, dataDebugEntryNode, DebugMenuRenderer);
            }
            DetailListDebugEntryNode detailListNode = entryNode as DetailListDebugEntryNode;
            if (detailListNode != null) {
                return new DetailListMenuItem(itemParent, menuLevelParent, detailListNode, DebugMenuRenderer);
            }
            DebugInputFieldCanvasComponent canvasComponent = entryNode as DebugInputFieldCanvasComponent;
            if (canvasComponent != null) {
                return new CanvasComponentsMenuItem(itemParent, menuLevelParent, canvasComponent, DebugMenuRenderer);
            }
            return new BaseMenuItem(itemParent, menuLevelParent, entryNode, DebugMenuRenderer);
        }

        /// <summary>
        /// Reselecting the current item is ignored so it is not deselected by its own selection.
        /// </summary>
        private void HandleMenuItemSelected(BaseMenuItem menuItem) {
            if (menuItem == this.SelectedMenuItem) {
                return;
            }
            if (this.SelectedMenuItem != null) {
                this.SelectedMenuItem.OnDeselected();
            }
            this.SelectedMenuItem = menuItem;
        }
    }
}
