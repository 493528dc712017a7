// Stand-in for the UnityEngine.UI layout components (LayoutElement, LayoutGroup and its horizontal/vertical kinds,
// ContentSizeFitter, AspectRatioFitter, CanvasScaler, GraphicRaycaster, LayoutRebuilder, the layout interfaces):
// they hold their settings; a vertical layout group stacks its children when the canvases are updated (each frame).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutController
    {
        void SetLayoutHorizontal();

        void SetLayoutVertical();
    }

    public interface ILayoutSelfController : ILayoutController
    {
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        private float m_MinWidth = -1f;
        [SerializeField]
        private float m_MinHeight = -1f;
        [SerializeField]
        private float m_PreferredWidth = -1f;
        [SerializeField]
        private float m_PreferredHeight = -1f;

        public float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; } }
        public float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
        public float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; } }
        public float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; } }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField]
        private TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; } }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float m_Spacing;
        [SerializeField]
        private bool m_ChildForceExpandWidth = true;
        [SerializeField]
        private bool m_ChildForceExpandHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        // The enabled groups, which the canvases lay out (Canvas.ForceUpdateCanvases, each frame before it is drawn).
        private static readonly System.Collections.Generic.List<VerticalLayoutGroup> enabledGroups = new System.Collections.Generic.List<VerticalLayoutGroup>();

        internal static VerticalLayoutGroup[] EnabledGroups
        {
            get { return enabledGroups.ToArray(); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            enabledGroups.Add(this);
        }

        protected override void OnDisable()
        {
            enabledGroups.Remove(this);
            base.OnDisable();
        }

        // As the engine lays the group out: its active children, in sibling order, stack down from the top, each as
        // wide as the group and as tall as its LayoutElement asks (its own height without one), spacing between.
        public void SetLayoutVertical()
        {
            float width = ((RectTransform)transform).rect.width;
            float y = 0f;
            foreach (Transform child in transform)
            {
                RectTransform rect = child as RectTransform;
                if (rect == null || !child.gameObject.activeSelf)
                {
                    continue;
                }
                LayoutElement element = child.GetComponent<LayoutElement>();
                float height = element != null ? Mathf.Max(element.minHeight, element.preferredHeight) : rect.rect.height;
                height = height >= 0f ? height : rect.rect.height;
                rect.anchorMin = new Vector2(0f, 1f);
                rect.anchorMax = new Vector2(0f, 1f);
                rect.sizeDelta = new Vector2(width, height);
                rect.anchoredPosition = new Vector2(width * rect.pivot.x, -y - height * (1f - rect.pivot.y));
                y += height + spacing;
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained = 0,
            MinSize = 1,
            PreferredSize = 2
        }

        [SerializeField]
        private FitMode m_HorizontalFit;
        [SerializeField]
        private FitMode m_VerticalFit;

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }
        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; } }
    }

    public class AspectRatioFitter : UIBehaviour
    {
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2
        }

        [SerializeField]
        private ScaleMode m_UiScaleMode;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; } }
    }

    public class GraphicRaycaster : BaseRaycaster
    {
    }

    public static class LayoutRebuilder
    {
        // Marks the layout for a rebuild at the end of the frame: no layout is computed headless.
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
        }
    }
}
