// Stand-in for LeanTween's LeanTween class: starts tweens of a GameObject's transform, colour and alpha, of LTRects
// and of plain values, and delayed calls. The running tweens advance once per frame of the engine stand-in's player
// loop (PlayerLoop.Updating) by Time.deltaTime * TimeScale; a tween whose GameObject was destroyed is dropped. A hidden
// "~LeanTween" object ends every tween when the application quits (all objects are destroyed then).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeanTween
{
    /// <summary>
    /// Tweens are kept in a list that grows without limit. LeanTween itself keeps a fixed number of
    /// tween slots, set by init, and logs an error when they run out.
    /// </summary>
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static int lastId;
    private static bool hooked;
    private static LeanTweenHolder holder;

    /// <summary>Speed of every tween (1 = real time).</summary>
    public static float TimeScale { get; set; } = 1f;

    private static LTDescr Add(GameObject target, float time, Func<Func<float, Vector3>> begin)
    {
        if (!hooked)
        {
            hooked = true;
            PlayerLoop.Updating += Update;
        }
        if (holder == null)
        {
            var go = new GameObject("~LeanTween");
            go.hideFlags = HideFlags.HideAndDontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            holder = go.AddComponent<LeanTweenHolder>();
        }
        var tween = new LTDescr(++lastId, target, time) { begin = begin };
        tweens.Add(tween);
        return tween;
    }

    internal static void Remove(LTDescr tween)
    {
        tweens.Remove(tween);
    }

    internal static void Clear()
    {
        tweens.Clear();
    }

    private static void Update()
    {
        float dt = Time.deltaTime * TimeScale;
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tweens.Contains(tween))
            {
                continue; // cancelled by a callback earlier in this frame
            }
            if (tween.hasTarget && tween.target == null)
            {
                tweens.Remove(tween);
            }
            else if (tween.Advance(dt))
            {
                tweens.Remove(tween);
                tween.Complete();
            }
        }
    }

    /// <summary>Cancels every tween of the object, without their completion callbacks.</summary>
    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(t => t.hasTarget && ReferenceEquals(t.target, gameObject));
    }

    /// <summary>The running tween with that id, or null.</summary>
    public static LTDescr description(int uniqueId)
    {
        return tweens.Find(t => t.id == uniqueId);
    }

    // ---- value tweens and delayed calls ----

    private static float Lerp(float a, float b, float r)
    {
        return a + (b - a) * r;
    }

    private static Vector3 Lerp(Vector3 a, Vector3 b, float r)
    {
        return a + (b - a) * r;
    }

    private static Color Lerp(Color a, Color b, float r)
    {
        return a + (b - a) * r;
    }

    private static Vector3 AsVector(Color c)
    {
        return new Vector3(c.r, c.g, c.b);
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Add(gameObject, time, () => r => { float v = Lerp(from, to, r); callOnUpdate?.Invoke(v); return new Vector3(v, 0f, 0f); });
    }

    public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time)
    {
        return value(gameObject, v => callOnUpdate?.Invoke(v, null), from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time)
    {
        return Add(gameObject, time, () => r => { Vector3 v = Lerp(from, to, r); callOnUpdate?.Invoke(v); return v; });
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        return Add(gameObject, time, () => r => { Color c = Lerp(from, to, r); callOnUpdate?.Invoke(c); return AsVector(c); });
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return value(gameObject, (Action<float>)null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time)
    {
        return value(gameObject, (Action<Vector3>)null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
    {
        return value(gameObject, (Action<Vector3>)null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, Color from, Color to, float time)
    {
        return value(gameObject, (Action<Color>)null, from, to, time);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return delayedCall(null, delayTime, callback);
    }

    public static LTDescr delayedCall(float delayTime, Action<object> callback)
    {
        return delayedCall(null, delayTime, callback);
    }

    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback)
    {
        LTDescr tween = Add(gameObject, delayTime, null);
        tween.onComplete = callback;
        return tween;
    }

    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action<object> callback)
    {
        LTDescr tween = Add(gameObject, delayTime, null);
        tween.onCompleteObject = callback;
        return tween;
    }

    /// <summary>The sound "plays" (silently) as a zero-length tween that completes on the next frame.</summary>
    public static LTDescr delayedSound(AudioClip audio, Vector3 pos, float volume)
    {
        return Add(null, 0f, null);
    }

    public static LTDescr delayedSound(GameObject gameObject, AudioClip audio, Vector3 pos, float volume)
    {
        return Add(gameObject, 0f, null);
    }

    // ---- transform tweens ----

    private delegate Vector3 Getter(Transform t);

    private delegate void Setter(Transform t, Vector3 v);

    private static readonly Getter Position = t => t.position;
    private static readonly Setter SetPosition = (t, v) => t.position = v;
    private static readonly Getter LocalPosition = t => t.localPosition;
    private static readonly Setter SetLocalPosition = (t, v) => t.localPosition = v;
    private static readonly Getter Euler = t => t.eulerAngles;
    private static readonly Setter SetEuler = (t, v) => t.eulerAngles = v;
    private static readonly Getter LocalEuler = t => t.localEulerAngles;
    private static readonly Setter SetLocalEuler = (t, v) => t.localEulerAngles = v;
    private static readonly Getter Scale = t => t.localScale;
    private static readonly Setter SetScale = (t, v) => t.localScale = v;

    /// <summary>For rotations: the angle equal to `from` (mod 360) that lies within 180 degrees of `to`.</summary>
    private static float Near(float from, float to)
    {
        return to + (float)(((from - to) % 360f + 540f) % 360f - 180f);
    }

    private static LTDescr To(GameObject go, Vector3 to, float time, Getter get, Setter set)
    {
        return Add(go, time, () =>
        {
            Transform t = go.transform;
            Vector3 from = get(t);
            if (get == Euler || get == LocalEuler)
            {
                from = new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z));
            }
            return r => { Vector3 v = Lerp(from, to, r); set(t, v); return v; };
        });
    }

    /// <summary>Tweens one axis (0 = x, 1 = y, 2 = z) and leaves the other two as they are on each frame.</summary>
    private static LTDescr ToAxis(GameObject go, int axis, float to, float time, Getter get, Setter set)
    {
        return Add(go, time, () =>
        {
            Transform t = go.transform;
            Vector3 start = get(t);
            float from = axis == 0 ? start.x : axis == 1 ? start.y : start.z;
            if (get == Euler)
            {
                from = Near(from, to);
            }
            return r =>
            {
                Vector3 v = get(t);
                float a = Lerp(from, to, r);
                v = new Vector3(axis == 0 ? a : v.x, axis == 1 ? a : v.y, axis == 2 ? a : v.z);
                set(t, v);
                return v;
            };
        });
    }

    /// <summary>Follows points[1..n-2] as a Catmull-Rom spline; points[0] and points[n-1] only shape its ends.</summary>
    private static Vector3 Spline(Vector3[] p, float r)
    {
        int segments = p.Length - 3;
        float f = Math.Max(0f, Math.Min(r, 1f)) * segments;
        int i = Math.Min((int)f, segments - 1);
        float u = f - i;
        Vector3 a = p[i], b = p[i + 1], c = p[i + 2], d = p[i + 3];
        return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
    }

    /// <summary>Follows cubic Bezier segments given as groups of four points: start, two control points, end.</summary>
    private static Vector3 Bezier(Vector3[] p, float r)
    {
        int segments = p.Length / 4;
        float f = Math.Max(0f, Math.Min(r, 1f)) * segments;
        int i = Math.Min((int)f, segments - 1);
        float u = f - i, v = 1f - u;
        return v * v * v * p[4 * i] + 3f * v * v * u * p[4 * i + 1] + 3f * v * u * u * p[4 * i + 2] + u * u * u * p[4 * i + 3];
    }

    private static LTDescr Path(GameObject go, Vector3[] points, int minimum, Func<Vector3[], float, Vector3> curve, float time, Setter set)
    {
        // Too few points throw here, where LeanTween logs an error instead. Bezier paths are not
        // checked for a count that is a multiple of four, and any points after the last full group
        // of four are ignored.
        if (points == null || points.Length < minimum)
        {
            throw new ArgumentException("LeanTween: a path needs at least " + minimum + " points");
        }
        return Add(go, time, () =>
        {
            Transform t = go.transform;
            return r => { Vector3 v = curve(points, r); set(t, v); return v; };
        });
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return To(gameObject, to, time, Position, SetPosition); }

    public static LTDescr move(GameObject gameObject, Vector3[] to, float time) { return Path(gameObject, to, 4, Bezier, time, SetPosition); }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return To(gameObject, to, time, LocalPosition, SetLocalPosition); }

    public static LTDescr moveLocal(GameObject gameObject, Vector3[] to, float time) { return Path(gameObject, to, 4, Bezier, time, SetLocalPosition); }

    public static LTDescr moveSpline(GameObject gameObject, Vector3[] to, float time) { return Path(gameObject, to, 4, Spline, time, SetPosition); }

    public static LTDescr moveSplineLocal(GameObject gameObject, Vector3[] to, float time) { return Path(gameObject, to, 4, Spline, time, SetLocalPosition); }

    public static LTDescr moveX(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 0, to, time, Position, SetPosition); }

    public static LTDescr moveY(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 1, to, time, Position, SetPosition); }

    public static LTDescr moveZ(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 2, to, time, Position, SetPosition); }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 0, to, time, LocalPosition, SetLocalPosition); }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 1, to, time, LocalPosition, SetLocalPosition); }

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 2, to, time, LocalPosition, SetLocalPosition); }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return To(gameObject, to, time, Euler, SetEuler); }

    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return To(gameObject, to, time, LocalEuler, SetLocalEuler); }

    public static LTDescr rotateX(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 0, to, time, Euler, SetEuler); }

    public static LTDescr rotateY(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 1, to, time, Euler, SetEuler); }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 2, to, time, Euler, SetEuler); }

    /// <summary>Turns the object by `add` degrees about a world axis (rotateAroundLocal: about its own axis).</summary>
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) { return Around(gameObject, axis, add, time, false); }

    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) { return Around(gameObject, axis, add, time, true); }

    private static LTDescr Around(GameObject go, Vector3 axis, float add, float time, bool local)
    {
        return Add(go, time, () =>
        {
            Transform t = go.transform;
            Quaternion start = t.rotation;
            return r =>
            {
                Quaternion turn = Quaternion.AngleAxis(add * r, axis);
                t.rotation = local ? start * turn : turn * start;
                return t.eulerAngles;
            };
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return To(gameObject, to, time, Scale, SetScale); }

    public static LTDescr scaleX(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 0, to, time, Scale, SetScale); }

    public static LTDescr scaleY(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 1, to, time, Scale, SetScale); }

    public static LTDescr scaleZ(GameObject gameObject, float to, float time) { return ToAxis(gameObject, 2, to, time, Scale, SetScale); }

    // ---- colour and alpha: the colour of the object's SpriteRenderer or UI Graphic ----

    private static LTDescr Tint(GameObject go, float time, Func<Color, float, Color> tint)
    {
        return Add(go, time, () =>
        {
            var sprite = go.GetComponent<SpriteRenderer>();
            var graphic = go.GetComponent<Graphic>();
            Color from = sprite != null ? sprite.color : graphic != null ? graphic.color : Color.white;
            return r =>
            {
                Color c = tint(from, r);
                if (sprite != null)
                {
                    sprite.color = c;
                }
                if (graphic != null)
                {
                    graphic.color = c;
                }
                return AsVector(c);
            };
        });
    }

    public static LTDescr color(GameObject gameObject, Color to, float time)
    {
        return Tint(gameObject, time, (from, r) => Lerp(from, to, r));
    }

    /// <summary>
    /// Only the object's own SpriteRenderer or UI Graphic is faded here. LeanTween's alpha also
    /// changes the materials of other renderers and reaches the object's children.
    /// </summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Tint(gameObject, time, (from, r) => new Color(from.r, from.g, from.b, Lerp(from.a, to, r)));
    }

    /// <summary>Fades the vertex colours' alpha; headless the object's colour holds them.</summary>
    public static LTDescr alphaVertex(GameObject gameObject, float to, float time)
    {
        return alpha(gameObject, to, time);
    }

    // ---- LTRect tweens ----

    private static LTDescr Rect(LTRect rect, float time, Func<Func<float, Vector3>> begin)
    {
        if (rect == null)
        {
            throw new ArgumentNullException(nameof(rect));
        }
        return Add(null, time, begin);
    }

    public static LTDescr alpha(LTRect ltRect, float to, float time)
    {
        return Rect(ltRect, time, () => { float from = ltRect.alpha; return r => new Vector3(ltRect.alpha = Lerp(from, to, r), 0f, 0f); });
    }

    public static LTDescr move(LTRect ltRect, Vector2 to, float time)
    {
        return Rect(ltRect, time, () => { Vector3 from = ltRect.position; return r => (Vector3)(ltRect.position = Lerp(from, to, r)); });
    }

    public static LTDescr moveMargin(LTRect ltRect, Vector2 to, float time)
    {
        return Rect(ltRect, time, () => { Vector3 from = ltRect.margin; return r => (Vector3)(ltRect.margin = Lerp(from, to, r)); });
    }

    public static LTDescr rotate(LTRect ltRect, float to, float time)
    {
        return Rect(ltRect, time, () => { float from = ltRect.rotation; return r => new Vector3(ltRect.rotation = Lerp(from, to, r), 0f, 0f); });
    }

    public static LTDescr scale(LTRect ltRect, Vector2 to, float time)
    {
        return Rect(ltRect, time, () => { Vector3 from = ltRect.scale; return r => (Vector3)(ltRect.scale = Lerp(from, to, r)); });
    }

    /// <summary>After delayTime the rectangle is destroyed.</summary>
    public static LTDescr destroyAfter(LTRect rect, float delayTime)
    {
        LTDescr tween = Rect(rect, delayTime, null);
        tween.destroysRect = rect;
        return tween;
    }
}

internal sealed class LeanTweenHolder : MonoBehaviour
{
    private void OnDestroy()
    {
        LeanTween.Clear();
    }
}
