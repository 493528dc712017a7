// Stand-in for UnityEngine.EventSystems (EventSystem, BaseEventData, PointerEventData, RaycastResult, BaseRaycaster,
// ExecuteEvents and the handler interfaces). ExecuteEvents.Execute calls the handler interface on the target's components,
// which is how input is sent; RaycastAll finds the laid-out UI under a screen point.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
        private readonly EventSystem system;

        public BaseEventData(EventSystem eventSystem)
        {
            system = eventSystem;
        }

        public bool used { get; private set; }

        public GameObject selectedObject
        {
            get { return system == null ? null : system.currentSelectedGameObject; }
        }

        public void Use()
        {
            used = true;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerDrag { get; set; }
        public GameObject pointerPress { get; set; }
        public bool dragging { get; set; }
        public bool eligibleForClick { get; set; }
        public Camera pressEventCamera { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();

        public static EventSystem current
        {
            // The most recently enabled system here; Unity returns the earliest enabled one.
            get { return systems.Count > 0 ? systems[systems.Count - 1] : null; }
        }

        /// <summary>
        /// Defaults to 5 here; Unity's EventSystem defaults to 10.
        /// </summary>
        public int pixelDragThreshold { get; set; } = 5;

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            // Sends no deselect or select events, unlike Unity, which calls the old selection's
            // OnDeselect and the new one's OnSelect.
            currentSelectedGameObject = selected;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            systems.Remove(this);
            systems.Add(this);
        }

        protected override void OnDisable()
        {
            systems.Remove(this);
            base.OnDisable();
        }

        // Finds the UI under the pointer as the canvases' graphic raycasters do: every active graphic that takes raycasts, on a
        // canvas with a GraphicRaycaster, whose laid-out rectangle holds the point on the screen and that no canvas group
        // keeps from raycasts; the top one first (higher sorting order of its canvas, then drawn later in the hierarchy).
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var drawn = new List<UI.Graphic>();
            foreach (GameObject go in FindObjectsOfType<GameObject>())
            {
                if (ReferenceEquals(go.transform.parent, null))
                {
                    AddDrawn(go.transform, drawn);
                }
            }
            var hits = new List<KeyValuePair<int, UI.Graphic>>();
            foreach (UI.Graphic graphic in drawn)
            {
                Canvas canvas = graphic.GetComponentInParent<Canvas>();
                if (graphic.raycastTarget && canvas != null && canvas.isActiveAndEnabled && Raycaster(canvas) && !BlockedByGroup(graphic.transform)
                    && Contains(graphic.rectTransform, eventData.position, EventCamera(canvas)))
                {
                    hits.Add(new KeyValuePair<int, UI.Graphic>(canvas.sortingOrder, graphic));
                }
            }
            hits.Reverse();
            // Only the canvas sortingOrder ranks hits here; Unity's raycast comparer also weighs
            // sorting layer, event camera depth and distance.
            foreach (KeyValuePair<int, UI.Graphic> hit in hits.OrderByDescending(h => h.Key))
            {
                raycastResults.Add(new RaycastResult { gameObject = hit.Value.gameObject });
            }
        }

        // The active graphics under t in drawing order (a parent before its children, children in order).
        private static void AddDrawn(Transform t, List<UI.Graphic> drawn)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            UI.Graphic graphic = t.GetComponent<UI.Graphic>();
            if (graphic != null && graphic.isActiveAndEnabled && graphic.rectTransform != null)
            {
                drawn.Add(graphic);
            }
            foreach (Transform child in t)
            {
                AddDrawn(child, drawn);
            }
        }

        private static bool Raycaster(Canvas canvas)
        {
            UI.GraphicRaycaster raycaster = canvas.GetComponent<UI.GraphicRaycaster>();
            return raycaster != null && raycaster.isActiveAndEnabled;
        }

        private static bool BlockedByGroup(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = t.GetComponent<CanvasGroup>();
                if (group != null && group.enabled && !group.blocksRaycasts)
                {
                    return true;
                }
            }
            return false;
        }

        // No camera for a canvas drawn over the screen (screen and world points are the same there).
        private static Camera EventCamera(Canvas canvas)
        {
            if (canvas.renderMode == RenderMode.ScreenSpaceOverlay || (canvas.renderMode == RenderMode.ScreenSpaceCamera && canvas.worldCamera == null))
            {
                return null;
            }
            return canvas.worldCamera != null ? canvas.worldCamera : Camera.main;
        }

        private static bool Contains(RectTransform rect, Vector2 screenPoint, Camera camera)
        {
            Vector2 local;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, screenPoint, camera, out local);
            return rect.rect.Contains(local);
        }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return (h, e) => h.OnPointerDown((PointerEventData)e); }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler
        {
            get { return (h, e) => h.OnPointerUp((PointerEventData)e); }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return (h, e) => h.OnPointerClick((PointerEventData)e); }
        }

        public static EventFunction<IBeginDragHandler> beginDragHandler
        {
            get { return (h, e) => h.OnBeginDrag((PointerEventData)e); }
        }

        public static EventFunction<IDragHandler> dragHandler
        {
            get { return (h, e) => h.OnDrag((PointerEventData)e); }
        }

        public static EventFunction<IEndDragHandler> endDragHandler
        {
            get { return (h, e) => h.OnEndDrag((PointerEventData)e); }
        }

        // The first object from root up (root itself first) with an active handler of T, or null.
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy && t.GetComponents<Component>().Any(c => c is T && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        // Executes on the first object from root up that handles T; that object, or null.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null)
            {
                Execute(handler, eventData, callbackFunction);
            }
            return handler;
        }

        // Calls functor on every active, enabled component of target that implements T; true when one did.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            bool handled = false;
            foreach (Component component in target.GetComponents<Component>())
            {
                Behaviour behaviour = component as Behaviour;
                if (!(component is T) || (behaviour != null && !behaviour.isActiveAndEnabled))
                {
                    continue;
                }
                try
                {
                    functor((T)(object)component, eventData);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
                handled = true;
            }
            return handled;
        }
    }
}
