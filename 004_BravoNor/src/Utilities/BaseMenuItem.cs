/*
 * Builds and drives one clickable row of the uGUI debug menu for a debug entry. The constructor
 * creates a grey sliced-image button under the given parent with an auto-sizing centred label,
 * sized from the renderer's width, minimum height and screen scale. Clicking calls OnSelected,
 * which clears shown details, announces the selection through SelectedSignal and highlights the
 * label. OnDeselected restores the default look, and RefreshText re-reads the entry's display
 * name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class BaseMenuItem
    {
        public Signal<BaseMenuItem> SelectedSignal = new Signal<BaseMenuItem>();

        protected const int MIN_FONT_SIZE = 18;
        protected const int MAX_FONT_SIZE = 24;

        protected static readonly Color DefaultTextColor = Color.white;

        protected readonly GameObject ItemParent;
        protected readonly GameObject MenuLevelParent;
        protected GameObject ItemGameObject;
        protected TextMeshProUGUI Text;
        protected readonly DebugEntryNode EntryNode;

        protected readonly UguiDebugMenuRenderer DebugMenuRenderer;
        protected readonly BaseMenuItem ParentMenuItem;

        public BaseMenuItem(
            GameObject itemParent,
            GameObject menuLevelParent,
            DebugEntryNode entryNode,
            UguiDebugMenuRenderer debugMenuRenderer,
            BaseMenuItem parentMenuItem = null)
        {
            ItemParent = itemParent;
            MenuLevelParent = menuLevelParent;
            EntryNode = entryNode;
            DebugMenuRenderer = debugMenuRenderer;
            ParentMenuItem = parentMenuItem;

            ItemGameObject = new GameObject("Menu Item: " + entryNode.Name);
            // SetParent with false keeps local values instead of world placement; adding the
            // RectTransform afterwards replaces the plain Transform with a UI one sized as one
            // row.
            ItemGameObject.transform.SetParent(itemParent.transform, false);
            RectTransform rectTransform = ItemGameObject.AddComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(debugMenuRenderer.MenuItemWidth, debugMenuRenderer.MenuItemMinHeight);

            Image image = ItemGameObject.AddComponent<Image>();
            image.overrideSprite = debugMenuRenderer.DefaultButtonSprite;
            image.color = Color.grey;
            image.type = Image.Type.Sliced;

            Button button = ItemGameObject.AddComponent<Button>();
            button.targetGraphic = image;
            button.onClick.AddListener(OnSelected);

            VerticalLayoutGroup layoutGroup = ItemGameObject.AddComponent<VerticalLayoutGroup>();
            layoutGroup.childForceExpandWidth = true;
            layoutGroup.childForceExpandHeight = false;

            GameObject textGameObject = new GameObject("Text");
            textGameObject.transform.SetParent(button.transform, false);
            Text = textGameObject.AddComponent<TextMeshProUGUI>();
            Text.text = entryNode.GetDisplayName();
            // Auto-sizing keeps the label between these bounds; at ScreenScale 2 the font runs
            // from 36 to 48.
            Text.fontSizeMin = MIN_FONT_SIZE * debugMenuRenderer.ScreenScale;
            Text.fontSizeMax = MAX_FONT_SIZE * debugMenuRenderer.ScreenScale;
            Text.fontSize = MAX_FONT_SIZE * debugMenuRenderer.ScreenScale;
            Text.enableAutoSizing = true;
            Text.OverflowMode = TextOverflowModes.Overflow;
            Text.enableWordWrapping = true;
            Text.alignment = TextAlignmentOptions.Center;
            Text.color = DefaultTextColor;
            Text.fontStyle = FontStyles.Normal;

            // set a margin so long text does not touch the edge of the menu
            float margin = 5f * debugMenuRenderer.ScreenScale;
            Text.margin = new Vector4(margin,margin,margin,margin);

            RectTransform textRectTransform = textGameObject.GetComponent<RectTransform>();
            // The label gets the same size as the row, and the LayoutElement keeps the vertical
            // layout from shrinking it below the minimum row height.
            textRectTransform.sizeDelta = DefaultButtonSize();
            LayoutElement layoutElement = textGameObject.AddComponent<LayoutElement>();
            layoutElement.minHeight = debugMenuRenderer.MenuItemMinHeight;
        }

        public virtual void OnSelected()
        {
            // Old details are cleared before the signal goes out, so listeners start from an empty
            // details area.
            DebugMenuRenderer.ClearEntryDetails();
            SelectedSignal.Dispatch(this);
            // Styling follows the dispatch, so a listener that calls OnDeselected on this item
            // cannot undo the highlight.
            Text.color = Color.red;
            Text.fontStyle = FontStyles.Bold;
            RefreshText();
            // The parent row also re-reads its display name, keeping both labels current after a
            // selection.
            if(ParentMenuItem != null)
            {
                ParentMenuItem.RefreshText();
            }
        }

        public virtual void OnDeselected()
        {
            Text.color = DefaultTextColor;
            Text.fontStyle = FontStyles.Normal;
        }

        public virtual void Destroy()
        {
            GameObject.Destroy(ItemGameObject);
        }

        public virtual void RefreshText()
        {
            Text.text = EntryNode.GetDisplayName();
        }

        protected Vector2 DefaultButtonSize()
        {
            return new Vector2(DebugMenuRenderer.MenuItemWidth, DebugMenuRenderer.MenuItemMinHeight);
        }
    }
}
