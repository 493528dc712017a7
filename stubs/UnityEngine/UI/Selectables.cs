// Stand-in for the UnityEngine.UI controls (Selectable, Button, Toggle, Slider, InputField, Dropdown, ScrollRect):
// holders of their values; a click sent through ExecuteEvents presses a Button or flips a Toggle, a press or drag
// moves a Slider, a drag scrolls a ScrollRect, and the value-changed events fire when a value changes.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        [SerializeField]
        private bool m_Interactable = true;
        [SerializeField]
        private Graphic m_TargetGraphic;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public Graphic targetGraphic
        {
            get { return m_TargetGraphic; }
            set { m_TargetGraphic = value; }
        }

        public Animator animator
        {
            get { return GetComponent<Animator>(); }
        }

        public override bool IsActive()
        {
            return base.IsActive();
        }

        /// <summary>
        /// Also false while the object is inactive. Unity's check ignores active state but honors
        /// parent CanvasGroups, which this stub does not.
        /// </summary>
        public bool IsInteractable()
        {
            return m_Interactable && IsActive();
        }

        public virtual void Select()
        {
            EventSystem system = EventSystem.current;
            if (system != null)
            {
                system.SetSelectedGameObject(gameObject);
            }
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsInteractable())
            {
                m_OnClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [SerializeField]
        private bool m_IsOn;

        /// <summary>
        /// Only stores the value. Unity's setter also notifies the toggle group and fires
        /// onValueChanged when the value changes.
        /// </summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set { m_IsOn = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }

    // Left to right: a press or drag on the slider sets the value from where the pointer lies along the handle's parent
    // rectangle (the handle keeps the offset at which it was pressed); the handle's anchors follow the value.
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        private float m_MinValue;
        [SerializeField]
        private float m_MaxValue = 1f;
        [SerializeField]
        private float m_Value;
        [SerializeField]
        private RectTransform m_HandleRect;
        private float offset;

        public RectTransform handleRect
        {
            get { return m_HandleRect; }
            set { m_HandleRect = value; UpdateVisuals(); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value); }
            set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
        }

        private RectTransform ClickRect
        {
            get { return m_HandleRect == null ? null : m_HandleRect.parent as RectTransform; }
        }

        private bool MayDrag(PointerEventData eventData)
        {
            return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData))
            {
                return;
            }
            offset = 0f;
            Vector2 local;
            if (m_HandleRect != null && RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleRect, eventData.position, eventData.pressEventCamera, out local)
                && m_HandleRect.rect.Contains(local))
            {
                offset = local.x;
            }
            else
            {
                UpdateDrag(eventData);
            }
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (MayDrag(eventData))
            {
                UpdateDrag(eventData);
            }
        }

        private void UpdateDrag(PointerEventData eventData)
        {
            RectTransform clickRect = ClickRect;
            Vector2 local;
            if (clickRect != null && clickRect.rect.size.x > 0f
                && RectTransformUtility.ScreenPointToLocalPointInRectangle(clickRect, eventData.position, eventData.pressEventCamera, out local))
            {
                normalizedValue = Mathf.Clamp01((local.x - clickRect.rect.xMin - offset) / clickRect.rect.size.x);
            }
        }

        private void UpdateVisuals()
        {
            if (m_HandleRect != null)
            {
                float x = normalizedValue;
                m_HandleRect.anchorMin = new Vector2(x, m_HandleRect.anchorMin.y);
                m_HandleRect.anchorMax = new Vector2(x, m_HandleRect.anchorMax.y);
            }
        }

        /// <summary>
        /// Neither this nor maxValue re-clamps value or moves the handle. Unity's setters do both,
        /// and so may fire onValueChanged.
        /// </summary>
        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }

        [SerializeField]
        private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public float value
        {
            get { return m_Value; }
            set
            {
                float newValue = Mathf.Clamp(value, m_MinValue, m_MaxValue);
                if (newValue == m_Value)
                {
                    return;
                }
                m_Value = newValue;
                UpdateVisuals();
                m_OnValueChanged.Invoke(m_Value);
            }
        }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [SerializeField]
        private string m_Text = string.Empty;
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        /// <summary>
        /// Stored but never called in this stub. Unity runs it on each typed character.
        /// </summary>
        public OnValidateInput onValidateInput { get; set; }

        public bool isFocused { get; private set; }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (newText == m_Text)
                {
                    return;
                }
                m_Text = newText;
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        public void ActivateInputField()
        {
            isFocused = true;
            Select();
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData()
            {
            }

            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        [SerializeField]
        private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField]
        private int m_Value;
        [SerializeField]
        private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        public DropdownEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public int value
        {
            get { return m_Value; }
            set
            {
                int clamped = Mathf.Clamp(value, 0, Mathf.Max(0, m_Options.Count - 1));
                if (clamped == m_Value)
                {
                    return;
                }
                m_Value = clamped;
                m_OnValueChanged.Invoke(m_Value);
            }
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options)
            {
                m_Options.Add(new OptionData(option));
            }
        }

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
        }
    }

    // A drag moves the content with the pointer along the enabled axes, held so that it covers the viewport (the content
    // comes to rest there, as after the engine's elastic spring); the normalized position is where the content lies in
    // its scroll range (0 to 1 from bottom to top), and setting it moves the content.
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private RectTransform m_Viewport;
        [SerializeField]
        private bool m_Horizontal = true;
        [SerializeField]
        private bool m_Vertical = true;
        [SerializeField]
        private float m_ScrollSensitivity = 1f;
        [SerializeField]
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        private Vector2 normalizedPosition = new Vector2(0f, 1f);
        private Vector2 pointerStartLocalCursor;
        private Vector2 contentStartPosition;
        private bool dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        // The content moves only while dragged (no inertia headless): at rest between frames.
        public Vector2 velocity { get { return Vector2.zero; } }

        private RectTransform ViewRect
        {
            get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
        }

        public float verticalNormalizedPosition
        {
            get
            {
                if (m_Content == null)
                {
                    return normalizedPosition.y;
                }
                Rect view, bounds;
                Bounds(out view, out bounds);
                if (bounds.height <= view.height)
                {
                    return view.yMin > bounds.yMin ? 1f : 0f;
                }
                return (view.yMin - bounds.yMin) / (bounds.height - view.height);
            }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (m_Content == null)
                {
                    if (!Mathf.Approximately(clamped, normalizedPosition.y))
                    {
                        normalizedPosition.y = clamped;
                        m_OnValueChanged.Invoke(normalizedPosition);
                    }
                    return;
                }
                Rect view, bounds;
                Bounds(out view, out bounds);
                float boundsMin = view.yMin - clamped * (bounds.height - view.height);
                Vector2 position = m_Content.anchoredPosition;
                position.y += boundsMin - bounds.yMin;
                SetContentAnchoredPosition(position);
            }
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null)
            {
                return;
            }
            RectTransformUtility.ScreenPointToLocalPointInRectangle(ViewRect, eventData.position, eventData.pressEventCamera, out pointerStartLocalCursor);
            contentStartPosition = m_Content.anchoredPosition;
            dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
            {
                return;
            }
            Vector2 localCursor;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(ViewRect, eventData.position, eventData.pressEventCamera, out localCursor);
            Vector2 position = contentStartPosition + (localCursor - pointerStartLocalCursor);
            Vector2 previous = m_Content.anchoredPosition;
            m_Content.anchoredPosition = position;
            Rect view, bounds;
            Bounds(out view, out bounds);
            m_Content.anchoredPosition = previous;
            SetContentAnchoredPosition(position + Offset(view, bounds));
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                dragging = false;
            }
        }

        private void SetContentAnchoredPosition(Vector2 position)
        {
            Vector2 current = m_Content.anchoredPosition;
            if (!m_Horizontal)
            {
                position.x = current.x;
            }
            if (!m_Vertical)
            {
                position.y = current.y;
            }
            if (position != current)
            {
                m_Content.anchoredPosition = position;
                m_OnValueChanged.Invoke(new Vector2(normalizedPosition.x, verticalNormalizedPosition));
            }
        }

        // The view's rectangle, and the content's in the view's space (widened to the view where it is smaller, about its pivot).
        private void Bounds(out Rect view, out Rect bounds)
        {
            RectTransform viewRect = ViewRect;
            view = viewRect.rect;
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector2 min = viewRect.InverseTransformPoint(corners[0]);
            Vector2 max = min;
            for (int i = 1; i < 4; i++)
            {
                Vector2 p = viewRect.InverseTransformPoint(corners[i]);
                min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
                max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
            }
            Vector2 size = max - min;
            Vector2 center = (min + max) / 2f;
            Vector2 pivot = m_Content.pivot;
            if (size.x < view.width)
            {
                center.x -= (view.width - size.x) * (pivot.x - 0.5f);
                size.x = view.width;
            }
            if (size.y < view.height)
            {
                center.y -= (view.height - size.y) * (pivot.y - 0.5f);
                size.y = view.height;
            }
            bounds = new Rect(center - size / 2f, size);
        }

        // How far the content must move back to cover the view.
        private Vector2 Offset(Rect view, Rect bounds)
        {
            Vector2 offset = Vector2.zero;
            if (m_Horizontal)
            {
                offset.x = bounds.xMin > view.xMin ? view.xMin - bounds.xMin : bounds.xMax < view.xMax ? view.xMax - bounds.xMax : 0f;
            }
            if (m_Vertical)
            {
                offset.y = bounds.yMin > view.yMin ? view.yMin - bounds.yMin : bounds.yMax < view.yMax ? view.yMax - bounds.yMax : 0f;
            }
            return offset;
        }
    }
}
