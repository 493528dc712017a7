/*
 * Builds the debug menu UI in code with uGUI on a screen-space overlay canvas. DrawTree records
 * the menu component and root node, sizes the columns from the screen, and starts a rebuild
 * coroutine on that component. Calls made while it waits only mark the menu changed, so it
 * rebuilds once they stop. Each rebuild replaces the whole hierarchy: a canvas, a
 * sideways-scrolling top half holding MenuLevel columns, and a lower details area that shows one
 * detail object at a time.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.Utilities {
    public class UguiDebugMenuRenderer : DebugRenderer {
        /// <summary>
        /// Column width is screen width divided by this, e.g. 1024 / 3.4 = 301.2, truncated to 301.
        /// </summary>
        public const float COLUMN_DIVISOR = 3.4f;
        public const float SCROLLBAR_SENSITIVITY = 30.0f;

        private GameObject MenuRootGameObject;
        /// <summary>
        /// Hosts the rebuild coroutine, and its GameObject parents the menu root.
        /// </summary>
        private DebugMenuComponent MenuView;

        // Data driven defined menu.
        private DebugEntryNode RootNode;

        private GameObject MenuCanvas;
        private GameObject NodeDetailsArea;
        private GameObject NodeDetails;

        /// <summary>
        /// Set by every DrawTree and cleared by DoUpdate; while it is true, DoUpdate waits another
        /// frame.
        /// </summary>
        private bool MenuHasChanged;
        /// <summary>
        /// True from the coroutine's start until its build ends or Disable runs; it stops a second
        /// coroutine from starting.
        /// </summary>
        private bool UpdateInProgress;

        public UguiDebugMenuRenderer(Sprite menuButtonSprite) {
            this.DefaultButtonSprite = menuButtonSprite;
        }
        
        public Sprite DefaultButtonSprite { get; private set; }

        /// <summary>
        /// These sizes are set in DrawTree and stay zero until the first call.
        /// </summary>
        public int MenuLayerWidth { get; private set; }
        public int MenuItemWidth { get; private set; }
        public int MenuItemMinHeight { get; private set; }
        public float ScreenScale { get; private set; }

        public void DrawTree(DebugMenuComponent menu, DebugEntryNode root) {
            // At 1024x768: MenuLayerWidth 301, MenuItemWidth 291, MenuItemMinHeight 54 by integer
            // division of 768/14, and ScreenScale 1.0.
            MenuLayerWidth = (int)(Screen.width/COLUMN_DIVISOR);
            MenuItemWidth = MenuLayerWidth - 10;
            MenuItemMinHeight = Screen.height/14;
            ScreenScale = Screen.height/768f;

            this.MenuView = menu;
            this.RootNode = root;
            this.MenuHasChanged = true;

            // A waiting coroutine sees MenuHasChanged and builds with the newest root, so no
            // second one is needed.
            if (this.UpdateInProgress) {
                return;
            }

            this.UpdateInProgress = true;
            this.MenuView.StartCoroutine(DoUpdate());
        }

        /// <summary>
        /// Only one detail object is shown: the previous one is destroyed before the new one is
        /// parented, keeping its local layout.
        /// </summary>
        public void DisplayEntryDetails(GameObject details) {
            ClearEntryDetails();
            details.transform.SetParent(this.NodeDetailsArea.transform, false);
            this.NodeDetails = details;
        }

        /// <summary>
        /// Unity's bool check treats an already destroyed object as absent; the field keeps its
        /// reference after Destroy.
        /// </summary>
        public void ClearEntryDetails() {
            if (this.NodeDetails) {
                GameObject.Destroy(this.NodeDetails);
            }
        }

        private IEnumerator DoUpdate() {
            // In unity, GameObject.Destroy (thing) actually occurs at end of frame. So .Destroy (thing) then
            // .FindByName ("thing") actually may find something. In this case, skip a frame when refreshing.
            while (this.MenuHasChanged) {
                // Cleared before each wait, so every DrawTree during the wait adds another frame,
                // and the build runs only after a frame end with no new call.
                this.MenuHasChanged = false;
                yield return new WaitForEndOfFrame();
            }

            if(this.MenuRootGameObject != null)
                GameObject.Destroy(this.MenuRootGameObject);

            this.MenuRootGameObject = new GameObject("Debug Menu");
            this.MenuRootGameObject.transform.SetParent(MenuView.gameObject.transform, false);

            BuildCanvas();
            GameObject panel = BuildMenuArea();
            // The first column lists the root's children in the sideways panel; deeper columns
            // appear as SubMenu items are selected.
            MenuLevel menuLevel = MenuLevel.CreateMenuLevel(panel, this.RootNode, this);
            // Built after the menu area, so it is the later sibling and uGUI draws it over the
            // menu area.
            BuildDetailArea();

            // Cleared only after the synchronous build, so any later DrawTree starts a fresh
            // coroutine.
            this.UpdateInProgress = false;
        }

        private void BuildCanvas() {
            // Canvas Set Up
            MenuCanvas = new GameObject("Canvas");
            MenuCanvas.transform.SetParent(this.MenuRootGameObject.transform, false);
            var canvas = MenuCanvas.AddComponent<Canvas>();
            // Overlay canvas at sortingOrder 99, drawn above overlay canvases with a lower order.
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = 99;

            var group = MenuCanvas.AddComponent<CanvasGroup>();
            group.blocksRaycasts = true;

            // A dark, 90% opaque backdrop covering the canvas behind the menu.
            var img = MenuCanvas.AddComponent<Image>();
            img.color = new Color(0.1f, 0.1f, 0.1f, 0.9f);
            
            var collider = MenuCanvas.AddComponent<BoxCollider>();
            collider.center = new Vector3(0, 0, -10);
            collider.size = new Vector3(9999, 9999, 1);                        

            // The GraphicRaycaster lets the EventSystem send pointer events to this canvas's
            // graphics.
            MenuCanvas.AddComponent<GraphicRaycaster>();
        }

        /// <summary>
        /// The ContentSizeFitter widens the returned panel to its columns' preferred total, e.g.
        /// three 301-wide columns with spacing 1 come to 905.
        /// </summary>
        private GameObject BuildMenuArea() {
            GameObject menuScrollRectGameObject = new GameObject("Horizontal Scroll Rect");
            ScrollRect scrollRect = menuScrollRectGameObject.AddComponent<ScrollRect>();
            scrollRect.horizontal = true;
            scrollRect.vertical = false;
            menuScrollRectGameObject.transform.SetParent(MenuCanvas.transform, false);

            RectTransform menuAreaTransform = AddTopLeftRectTransform(menuScrollRectGameObject);
            menuAreaTransform.sizeDelta = HalfScreenSize();            

            GameObject scrollView = new GameObject("ViewPort");
            scrollView.transform.SetParent(menuScrollRectGameObject.transform, false);
            RectTransform viewPortTransform = AddTopLeftRectTransform(scrollView);
            viewPortTransform.sizeDelta = new Vector2(Screen.width, Screen.height / 2f);
            scrollRect.viewport = viewPortTransform;
            Image image = scrollView.AddComponent<Image>();
            image.color = new Color(0, 0, 0, 0.01f);
            scrollView.AddComponent<Mask>();

            GameObject panel = new GameObject("Panel");
            panel.transform.SetParent(scrollView.transform, false);
            RectTransform panelRectTransform = AddTopLeftRectTransform(panel);
            panelRectTransform.sizeDelta = HalfScreenSize();
            ContentSizeFitter contentSizeFitter = panel.AddComponent<ContentSizeFitter>();
            contentSizeFitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            HorizontalLayoutGroup layoutGroup = panel.AddComponent<HorizontalLayoutGroup>();
            layoutGroup.childAlignment = TextAnchor.UpperCenter;            
            layoutGroup.spacing = 1 * ScreenScale;
            layoutGroup.childForceExpandWidth = false;
            layoutGroup.childForceExpandHeight = false;

            scrollRect.content = panelRectTransform;            

            return panel;
        }

        private void BuildDetailArea() {
            this.NodeDetailsArea = new GameObject("Details Area");
            this.NodeDetailsArea.transform.SetParent(MenuCanvas.transform, false);
            RectTransform detailsAreaTransform = this.NodeDetailsArea.AddComponent<RectTransform>();
            detailsAreaTransform.sizeDelta = HalfScreenSize();
            // The added RectTransform keeps its default centre anchors, so moving it down a
            // quarter screen centres it in the lower half, e.g. y −192 on a 768-pixel screen.
            detailsAreaTransform.anchoredPosition = new Vector2(0, -Screen.height/4f);

            GameObject detailsSeparator = new GameObject ("DetailsSeparator");
            detailsSeparator.transform.SetParent (this.NodeDetailsArea.transform, false);
            RectTransform detailsSeparatorTransform = AddTopLeftRectTransform (detailsSeparator);            
            detailsSeparatorTransform.sizeDelta = new Vector2 (Screen.height, 1);
            Image image = detailsSeparator.AddComponent<Image> ();
            image.color = Color.grey;
        }

        /// <summary>
        /// Anchors and pivot at the top-left corner make sizeDelta grow right and down, and
        /// anchoredPosition (0,0) sits at the parent's top-left.
        /// </summary>
        public static RectTransform AddTopLeftRectTransform(GameObject go) {
            RectTransform rectTransform = go.GetComponent<RectTransform>();
            if(rectTransform == null)
            {
                rectTransform = go.AddComponent<RectTransform>();
            }
            rectTransform.anchorMin = new Vector2(0, 1);
            rectTransform.anchorMax = new Vector2(0, 1);
            rectTransform.pivot = new Vector2(0, 1);

            return rectTransform;
        }

        public static Vector2 HalfScreenSize() {
            return new Vector2(Screen.width, Screen.height/2f);
        }

        public static Vector2 FullScreenSize() {
            return new Vector2(Screen.width, Screen.height);
        }

        /// <summary>
        /// Stops every coroutine on MenuView, not only DoUpdate, and needs a prior DrawTree to have
        /// set MenuView; clearing the flag lets the next DrawTree rebuild.
        /// </summary>
        public void Disable() {
            this.MenuView.StopAllCoroutines();
            this.UpdateInProgress = false;
            this.MenuCanvas = null;

            if(this.MenuRootGameObject != null)
                GameObject.Destroy(this.MenuRootGameObject);
        }
    }
}
