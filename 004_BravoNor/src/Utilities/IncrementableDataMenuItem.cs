/*
 * Debug-menu item for a numeric data entry. When selected, it builds a detail panel with four
 * buttons (-5, -, + and +5). Each button changes the entry node's value by that amount and then
 * refreshes the item's text. The panel is a new GameObject laid out horizontally and sized to half
 * the screen, and it is handed to the renderer to display.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
    public class IncrementableDataMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Increment and Decrement later cast EntryNode to AbstractDataDebugEntryNode, which is the
        /// node type this constructor accepts.
        /// </summary>
        public IncrementableDataMenuItem(GameObject itemParent, GameObject menuLevelParent,
            AbstractDataDebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer) : base(itemParent,
            menuLevelParent, entryNode, debugMenuRenderer)
        {
        }

        public override void OnSelected()
        {
            base.OnSelected();
            GameObject node = new GameObject("Incrementable Node Details");

            var topLeftTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(node);
            topLeftTransform.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();

            var horizontalLayoutGroup = node.AddComponent<HorizontalLayoutGroup>();
            // Force-expand is off on both axes, so each button keeps the square size set by its
            // LayoutElement instead of stretching across the half-screen panel.
            horizontalLayoutGroup.childForceExpandHeight = false;
            horizontalLayoutGroup.childForceExpandWidth = false;
            horizontalLayoutGroup.childAlignment = TextAnchor.MiddleCenter;

            // Each lambda captures its own fixed amount. Negative steps go through Decrement with
            // a positive count, not through Increment with a negative one.
            CreateButton(node, "-5", () => { Decrement(5); });
            CreateButton(node, "-", () => { Decrement(1); });
            CreateButton(node, "+", () => { Increment(1); });
            CreateButton(node, "+5", () => { Increment(5); });

            DebugMenuRenderer.DisplayEntryDetails(node);
        }

        private void Decrement(int amount)
        {
            ((AbstractDataDebugEntryNode) EntryNode).Decrement(amount);
            // RefreshText runs after every change, so the item's text is redrawn after each button
            // press.
            RefreshText();
        }

        private void Increment(int amount)
        {
            ((AbstractDataDebugEntryNode) EntryNode).Increment(amount);
            RefreshText();
        }

        private void CreateButton(GameObject parent, string buttonText, UnityAction onClick)
        {
            GameObject buttonGameObject = new GameObject("Detail button: " + buttonText);
            // Passing false keeps the new object's local values rather than its world position, so
            // the button is placed by the panel's layout.
            buttonGameObject.transform.SetParent(parent.transform, false);
            // Buttons are square, with a side of twice the menu's minimum item height; a minimum
            // of 40 gives an 80 by 80 button.
            int height = DebugMenuRenderer.MenuItemMinHeight * 2;

            RectTransform rect = buttonGameObject.AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(height, height);
            Image image = buttonGameObject.AddComponent<Image>();
            image.overrideSprite = DebugMenuRenderer.DefaultButtonSprite;
            image.color = Color.grey;
            image.type = UnityEngine.UI.Image.Type.Sliced;
            Button button = buttonGameObject.AddComponent<Button>();
            button.targetGraphic = image;
            button.onClick.AddListener(onClick);

            // The button's own vertical group centers its single text child both ways.
            VerticalLayoutGroup verticalLayoutGroup = buttonGameObject.AddComponent<VerticalLayoutGroup>();
            verticalLayoutGroup.childForceExpandHeight = false;
            verticalLayoutGroup.childForceExpandWidth = false;
            verticalLayoutGroup.childAlignment = TextAnchor.MiddleCenter;

            GameObject buttonTextObject = new GameObject("Text");
            buttonTextObject.transform.SetParent(button.transform, false);
            TextMeshProUGUI buttonTextTMPro = buttonTextObject.AddComponent<TextMeshProUGUI>();
            buttonTextTMPro.text = buttonText;
            // With auto-sizing on, the text fits between the min and max sizes; at a screen scale
            // of 1, that range is 36 to 48.
            buttonTextTMPro.fontSizeMin = 18f * DebugMenuRenderer.ScreenScale * 2;
            buttonTextTMPro.fontSizeMax = 24 * DebugMenuRenderer.ScreenScale * 2;
            buttonTextTMPro.fontSize = 24f * DebugMenuRenderer.ScreenScale;
            buttonTextTMPro.enableAutoSizing = true;
            buttonTextTMPro.OverflowMode = TextOverflowModes.Overflow;
            buttonTextTMPro.enableWordWrapping = true;
            buttonTextTMPro.alignment = TextAlignmentOptions.Center;
            buttonTextTMPro.color = DefaultTextColor;
            buttonTextTMPro.fontStyle = FontStyles.Normal;
            RectTransform textRectTransform = buttonTextObject.GetComponent<RectTransform>();
            textRectTransform.sizeDelta = new Vector2(height, height);

            // The horizontal parent does not force-expand, so it sizes each button from these
            // preferred values.
            LayoutElement layoutElement = buttonGameObject.AddComponent<LayoutElement>();
            layoutElement.preferredHeight = height;
            layoutElement.preferredWidth = height;
        }
    }
}
