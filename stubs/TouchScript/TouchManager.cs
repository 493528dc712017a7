// Stand-in for TouchScript's TouchManager, ITouchManager and TouchManagerInstance: the touch input of the scene. Touches
// come in through the INTERNAL_* calls (no device is read headless); Update, run every frame and callable at any time,
// hands the queued begins, moves and ends to what is under the touch where it began. A touch that begins on the UI (what
// the event system's raycast finds there) goes to the UI, as TouchScript's input module hands it to the event system:
// pointer down on the pressed handler, begin drag, drag and end drag once it moves beyond the drag threshold, pointer
// up, and a click when it ends over the handler it pressed. Else it goes to the gestures of the active object nearest
// the camera whose Collider2D or Collider contains the touch's world point, and of its parents. A disabled CameraLayer
// on the main camera lets no touch through.
using System.Collections.Generic;
using TouchScript.Gestures;
using TouchScript.Layers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TouchScript
{
    public interface ITouchManager
    {
    }

    public class TouchManager : MonoBehaviour
    {
        public static ITouchManager Instance
        {
            get { return TouchManagerInstance.Instance; }
        }
    }

    public sealed class TouchManagerInstance : MonoBehaviour, ITouchManager
    {
        private enum Phase { Began, Moved, Ended }

        private static TouchManagerInstance instance;
        private readonly Dictionary<int, TouchPoint> touches = new Dictionary<int, TouchPoint>();
        private readonly List<KeyValuePair<Phase, TouchPoint>> queue = new List<KeyValuePair<Phase, TouchPoint>>();
        private int lastId;

        internal static TouchManagerInstance Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("TouchManager Instance");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<TouchManagerInstance>();
                }
                return instance;
            }
        }

        public ITouch INTERNAL_BeginTouch(Vector2 position)
        {
            var touch = new TouchPoint(++lastId, position);
            touches[touch.Id] = touch;
            queue.Add(new KeyValuePair<Phase, TouchPoint>(Phase.Began, touch));
            return touch;
        }

        public void INTERNAL_MoveTouch(int id, Vector2 position)
        {
            TouchPoint touch;
            if (touches.TryGetValue(id, out touch))
            {
                touch.Position = position;
                queue.Add(new KeyValuePair<Phase, TouchPoint>(Phase.Moved, touch));
            }
        }

        public void INTERNAL_EndTouch(int id)
        {
            TouchPoint touch;
            if (touches.TryGetValue(id, out touch))
            {
                touches.Remove(id);
                queue.Add(new KeyValuePair<Phase, TouchPoint>(Phase.Ended, touch));
            }
        }

        public void Update()
        {
            KeyValuePair<Phase, TouchPoint>[] changes = queue.ToArray();
            queue.Clear();
            foreach (KeyValuePair<Phase, TouchPoint> change in changes)
            {
                TouchPoint touch = change.Value;
                if (change.Key == Phase.Began && !PressUi(touch))
                {
                    touch.Gestures.AddRange(GesturesAt(touch.Position));
                }
                if (touch.Pointer != null)
                {
                    if (change.Key == Phase.Moved)
                    {
                        DragUi(touch);
                    }
                    else if (change.Key == Phase.Ended)
                    {
                        ReleaseUi(touch);
                    }
                    continue;
                }
                foreach (Gesture gesture in touch.Gestures.ToArray())
                {
                    if (gesture == null)
                    {
                        continue;
                    }
                    switch (change.Key)
                    {
                        case Phase.Began:
                            gesture.Begin(touch);
                            break;
                        case Phase.Moved:
                            gesture.Move(touch);
                            break;
                        default:
                            gesture.End(touch);
                            break;
                    }
                }
            }
        }

        private static bool PressUi(TouchPoint touch)
        {
            EventSystem system = EventSystem.current;
            if (system == null)
            {
                return false;
            }
            var pointer = new PointerEventData(system) { pointerId = touch.Id, position = touch.Position, pressPosition = touch.Position, button = PointerEventData.InputButton.Left };
            GameObject over = UiAt(pointer);
            if (over == null)
            {
                return false;
            }
            pointer.eligibleForClick = true;
            pointer.pointerPress = ExecuteEvents.ExecuteHierarchy(over, pointer, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
            touch.Pointer = pointer;
            return true;
        }

        private static void DragUi(TouchPoint touch)
        {
            PointerEventData pointer = touch.Pointer;
            pointer.delta = touch.Position - pointer.position;
            pointer.position = touch.Position;
            if (pointer.pointerDrag == null)
            {
                return;
            }
            if (!pointer.dragging && (pointer.position - pointer.pressPosition).magnitude >= EventSystem.current.pixelDragThreshold)
            {
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.beginDragHandler);
                pointer.dragging = true;
            }
            if (pointer.dragging)
            {
                if (pointer.pointerPress != pointer.pointerDrag)
                {
                    ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
                    pointer.eligibleForClick = false;
                    pointer.pointerPress = null;
                }
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.dragHandler);
            }
        }

        private static void ReleaseUi(TouchPoint touch)
        {
            PointerEventData pointer = touch.Pointer;
            touch.Pointer = null;
            ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
            GameObject over = EventSystem.current == null ? null : UiAt(pointer);
            if (pointer.pointerPress != null && pointer.pointerPress == ExecuteEvents.GetEventHandler<IPointerClickHandler>(over) && pointer.eligibleForClick)
            {
                ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerClickHandler);
            }
            if (pointer.pointerDrag != null && pointer.dragging)
            {
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.endDragHandler);
            }
        }

        private static GameObject UiAt(PointerEventData pointer)
        {
            var results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointer, results);
            return results.Count > 0 ? results[0].gameObject : null;
        }

        private static List<Gesture> GesturesAt(Vector2 screen)
        {
            var found = new List<Gesture>();
            Camera camera = Camera.main;
            CameraLayer layer = camera != null ? camera.GetComponent<CameraLayer>() : null;
            if (layer != null && !layer.enabled)
            {
                return found;
            }
            Vector3 world = camera != null ? camera.ScreenToWorldPoint(screen) : (Vector3)screen;
            Transform hit = null;
            foreach (Collider2D collider in FindObjectsOfType<Collider2D>())
            {
                if (collider.isActiveAndEnabled && collider.OverlapPoint(world))
                {
                    hit = Nearer(hit, collider.transform);
                }
            }
            foreach (Collider collider in FindObjectsOfType<Collider>())
            {
                Bounds bounds = collider.bounds;
                // Only the point's x and y are tested against the 3D bounds. TouchScript's camera
                // layer casts a ray from the camera instead, so depth and occlusion differ here.
                if (collider.enabled && collider.gameObject.activeInHierarchy && bounds.Contains(new Vector3(world.x, world.y, bounds.center.z)))
                {
                    hit = Nearer(hit, collider.transform);
                }
            }
            for (Transform t = hit; t != null; t = t.parent)
            {
                foreach (Gesture gesture in t.GetComponents<Gesture>())
                {
                    if (gesture.isActiveAndEnabled)
                    {
                        found.Add(gesture);
                    }
                }
            }
            return found;
        }

        private static Transform Nearer(Transform a, Transform b)
        {
            // Lower z counts as nearer, which matches the camera only when it looks along positive
            // z. TouchScript orders hits by their distance along the ray.
            return a == null || b.position.z < a.position.z ? b : a;
        }
    }
}
