/*
 * Menu item that, when selected, shows a list of text details in a vertically scrolling,
 * half-screen panel. OnSelected runs the base selection and then builds a hierarchy in code: a
 * top-left panel holds a ScrollRect, the ScrollRect holds a masked viewport, and the viewport
 * holds a content panel that stacks labels vertically. One TextMeshPro label is added for each
 * string from the node's GetDetails. The finished panel goes to the renderer's
 * DisplayEntryDetails, and every selection builds a new panel.
 */
using BravoNor.Engine;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BravoNor.Utilities
{
    public class DetailListMenuItem : BaseMenuItem
    {
        public DetailListMenuItem(GameObject itemParent, GameObject menuLevelParent, DetailListDebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer)
        {}

        public override void OnSelected()
        {
            base.OnSelected();

            //Setup list related data
            GameObject detailPanel = new GameObject("Node List Details");
            RectTransform rt = UguiDebugMenuRenderer.AddTopLeftRectTransform(detailPanel);
            rt.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();
            //Setup scroll view
            GameObject sView = new GameObject("Scroll Rect");
            ScrollRect sRect = sView.AddComponent<ScrollRect>();
            sRect.horizontal = false;
            sRect.vertical = true;

            sRect.scrollSensitivity = 30f;
            sView.transform.SetParent(detailPanel.transform, false);
            RectTransform sRT = UguiDebugMenuRenderer.AddTopLeftRectTransform(sView);
            sRT.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();

            //Setup viewport
            GameObject viewPort = new GameObject("ViewPort");
            viewPort.transform.SetParent(sView.transform, false);
            RectTransform vpRT = UguiDebugMenuRenderer.AddTopLeftRectTransform(viewPort);
            vpRT.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();
            sRect.viewport = vpRT;
            // The Mask clips the content to this Image. Its 0.01 alpha keeps the viewport almost
            // invisible while still giving the mask a graphic to clip with.
            Image vpImg = viewPort.AddComponent<Image>();
            vpImg.color = new Color(0, 0, 0, 0.01f);
            
            viewPort.AddComponent<Mask>();

            GameObject vpPanel = new GameObject("Panel");
            vpPanel.transform.SetParent(viewPort.transform, false);
            RectTransform vpPanelRT = UguiDebugMenuRenderer.AddTopLeftRectTransform(vpPanel);
            vpPanelRT.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();
            // PreferredSize makes the content panel as tall as its stacked labels. That gives the
            // ScrollRect something to scroll once the content is taller than the viewport.
            vpPanel.AddComponent<ContentSizeFitter>().verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            VerticalLayoutGroup vpGrp = vpPanel.AddComponent<VerticalLayoutGroup>();
            vpGrp.childAlignment = TextAnchor.UpperCenter;
            vpGrp.spacing = 1f * DebugMenuRenderer.ScreenScale;
            // With forced expansion off, each label keeps its own size instead of being stretched
            // to fill the panel.
            vpGrp.childForceExpandHeight = false;
            vpGrp.childForceExpandWidth = false;
            
            sRect.content = vpPanelRT;
            
            // Sets the minimum width that the scroll view asks of a parent layout to the
            // renderer's MenuLayerWidth.
            LayoutElement sLE = sView.AddComponent<LayoutElement>();
            sLE.minWidth = (float)DebugMenuRenderer.MenuLayerWidth;
            
            //Populate detail items
            foreach(string detail in ((DetailListDebugEntryNode)EntryNode).GetDetails())
            {
                // Labels appear from top to bottom in the order that GetDetails returns them.
                CreateDetail(vpPanel, detail);
            }
            
            // tell the renderer to show the list
            DebugMenuRenderer.DisplayEntryDetails(detailPanel);
        }

        private void CreateDetail(GameObject parent, string detail)
        {
            GameObject detailObj = new GameObject("Detail: " + detail);
            detailObj.transform.SetParent(parent.transform, false);

            RectTransform detailRT = detailObj.AddComponent<RectTransform>();
            detailRT.sizeDelta = new Vector2(DebugMenuRenderer.MenuItemWidth, DebugMenuRenderer.MenuItemMinHeight);

            TextMeshProUGUI label = detailObj.AddComponent<TextMeshProUGUI>();
            label.text = detail;
            label.fontSizeMin = 18f * DebugMenuRenderer.ScreenScale;
            label.fontSizeMax = 24f * DebugMenuRenderer.ScreenScale;
            label.fontSize = 24f * DebugMenuRenderer.ScreenScale;
            // Auto-sizing shrinks the text from 24 down to 18, each multiplied by ScreenScale, to
            // fit the label's rect. Longer text wraps and may overflow the rect.
            label.enableAutoSizing = true;
            label.OverflowMode = TextOverflowModes.Overflow;
            label.enableWordWrapping = true;
            label.alignment = TextAlignmentOptions.Center;
            label.color = BaseMenuItem.DefaultTextColor;
            label.fontStyle = FontStyles.Normal;
        }
    }
}
