// Stand-in for TouchScript's TouchManager, ITouchManager and TouchManagerInstance: the touch input of the scene. Touches
// come in through the INTERNAL_* calls (no device is read headless); Update, run every frame and callable at any time,
// hands the queued begins, moves and ends to the gestures under the touch. What is under a touch: the active object
// nearest the camera whose Collider2D or Collider contains the touch's world point, and its parents. A disabled
// CameraLayer on the main camera lets no touch through.
using System.Collections.Generic;
using TouchScript.Gestures;
using TouchScript.Layers;
using UnityEngine;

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
                if (change.Key == Phase.Began)
                {
                    touch.Gestures.AddRange(GesturesAt(touch.Position));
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
            return a == null || b.position.z < a.position.z ? b : a;
        }
    }
}
