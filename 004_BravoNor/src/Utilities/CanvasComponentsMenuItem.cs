/*
 * Menu row for an entry that supplies its own UI objects. On selection it runs the base selection,
 * then builds a top-left, half-screen, vertically scrolling panel. It moves every object returned
 * by the entry's GetObjects into that panel and hands the finished panel to the renderer to
 * display. The objects are requested anew on each selection, so each opening shows freshly built
 * controls.
 */
using Assets.Scripts.Utilities;
using BravoNor.Application;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
    public class CanvasComponentsMenuItem : BaseMenuItem
    {
        public CanvasComponentsMenuItem(
            GameObject itemParent,
            GameObject menuLevelParent,
            DebugInputFieldCanvasComponent entryNode,
            UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer)
        {
        }

        public override void OnSelected()
        {
            // Runs first so the previous details are cleared before the new panel is handed over.
            base.OnSelected();

            // Create the entry details parent, which will hold the UI for this menu level
            // As detailed in the UguiDebugMenuRenderer class, this UI needs to be located at the top left of the screen
            GameObject entryDetailsParent = new GameObject("Node List Details");
            RectTransform entryDetailsRectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(entryDetailsParent);
            entryDetailsRectTransform.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();

            // Details parent, scroll rect, viewport and panel nest in the order a ScrollRect
            // expects: the viewport clips and the panel is the moving content.
            GameObject scrollRectContainer = new GameObject("Scroll Rect");
            ScrollRect scrollRect = scrollRectContainer.AddComponent<ScrollRect>();
            scrollRect.horizontal = false;
            scrollRect.vertical = true;
            scrollRect.scrollSensitivity = 30;
            scrollRectContainer.transform.SetParent(entryDetailsParent.transform, false);
            RectTransform scrollRectRectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(scrollRectContainer);
            scrollRectRectTransform.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();

            GameObject viewPort = new GameObject("ViewPort");
            viewPort.transform.SetParent(scrollRectContainer.transform, false);
            RectTransform viewPortRectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(viewPort);
            viewPortRectTransform.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();
            scrollRect.viewport = viewPortRectTransform;
            Image viewPortImage = viewPort.AddComponent<Image>();
            // The Mask clips through this Image; an alpha of 0.01 gives it a graphic while leaving
            // it almost invisible.
            viewPortImage.color = new Color(0, 0, 0, 0.01f);
            viewPort.AddComponent<Mask>();

            GameObject panel = new GameObject("Panel");
            panel.transform.SetParent(viewPort.transform, false);
            RectTransform panelRectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(panel);
            panelRectTransform.sizeDelta = UguiDebugMenuRenderer.HalfScreenSize();
            // The fitter grows the panel to its stacked children's preferred height, which lets
            // the scroll rect scroll once the content exceeds the viewport.
            ContentSizeFitter sizeFitter = panel.AddComponent<ContentSizeFitter>();
            sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            VerticalLayoutGroup layoutGroup = panel.AddComponent<VerticalLayoutGroup>();
            layoutGroup.childAlignment = TextAnchor.UpperCenter;
            // Spacing scales with the screen; at ScreenScale 2 the rows sit 2 units apart.
            layoutGroup.spacing = 1 * DebugMenuRenderer.ScreenScale;
            layoutGroup.childForceExpandWidth = true;
            layoutGroup.childForceExpandHeight = false;

            scrollRect.content = panelRectTransform;
            // Keeps the scroll area at least one menu layer wide inside any parent layout.
            LayoutElement scrollRectLayoutElement = scrollRectContainer.AddComponent<LayoutElement>();
            scrollRectLayoutElement.minWidth = DebugMenuRenderer.MenuLayerWidth;

            // Push the entry details parent onto the menu, which will cause the renderer to display it
            CanvasComponentDebugEntryNode canvasComponentNode = (CanvasComponentDebugEntryNode)EntryNode;
            // The cast holds because the constructor only accepts a
            // DebugInputFieldCanvasComponent.
            foreach (GameObject detail in canvasComponentNode.GetObjects())
            {
                CreateDetail(panel,detail);
            }

            DebugMenuRenderer.DisplayEntryDetails(entryDetailsParent);
        }

        private void CreateDetail(GameObject parent, GameObject detail)
        {
            // Each call adds a row-sized container to the panel, then moves the detail into the
            // panel while keeping its local layout values.
            GameObject detailContainer = new GameObject("Detail: " + detail);
            detailContainer.transform.SetParent(parent.transform, false);
            RectTransform detailRectTransform = detailContainer.AddComponent<RectTransform>();
            detailRectTransform.sizeDelta = new Vector2(DebugMenuRenderer.MenuItemWidth, DebugMenuRenderer.MenuItemMinHeight);

            detail.transform.SetParent(parent.transform, false);
        }
    }
}
