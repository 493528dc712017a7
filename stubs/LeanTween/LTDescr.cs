// Stand-in for LeanTween's LTDescr: one running tween. It waits `delay` seconds, then moves its value from where the
// target is at that moment to the end value over `time` seconds along the `tweenType` curve, once or in loops, then
// calls onComplete and onCompleteObject(onCompleteParam). The fluent setters return the tween itself.
using System;
using UnityEngine;

public class LTDescr
{
    public LeanTweenType tweenType = LeanTweenType.linear;
    public float delay;
    public Action onComplete;
    public Action<object> onCompleteObject;
    public object onCompleteParam;

    internal readonly int id;
    internal readonly GameObject target;
    internal readonly bool hasTarget;
    internal float time;
    internal Func<Func<float, Vector3>> begin;
    internal LTRect destroysRect;
    private Func<float, Vector3> apply;
    private Action<Vector3> onUpdate;
    private float passed;
    private int loopCount;
    private int passesDone;
    private bool pingPong;
    private bool reversed;

    internal LTDescr(int id, GameObject target, float time)
    {
        this.id = id;
        this.target = target;
        hasTarget = !ReferenceEquals(target, null);
        this.time = time;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        tweenType = easeType;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnUpdate(Action<Vector3> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    /// <summary>Number of passes; negative loops until cancelled.</summary>
    public LTDescr setLoopCount(int loopCount)
    {
        this.loopCount = loopCount;
        return this;
    }

    /// <summary>Each pass runs back the way the previous one came; without a loop count it loops until cancelled.</summary>
    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        if (loopCount == 0)
        {
            loopCount = -1;
        }
        return this;
    }

    /// <summary>Loops restart from the start value.</summary>
    public LTDescr setLoopType(LeanTweenType loopType)
    {
        pingPong = false;
        return this;
    }

    /// <summary>Stops the tween where it is, without its completion callbacks.</summary>
    public void cancel()
    {
        LeanTween.Remove(this);
    }

    /// <summary>Advances the tween by dt seconds; true when it has finished.</summary>
    internal bool Advance(float dt)
    {
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return false;
            }
            dt = -delay;
            delay = 0f;
        }
        if (apply == null && begin != null)
        {
            apply = begin();
            begin = null;
        }
        passed += dt;
        float ratio = time <= 0f ? 1f : Math.Min(passed / time, 1f);
        float eased = Ease(tweenType, reversed ? 1f - ratio : ratio);
        if (apply != null)
        {
            Vector3 value = apply(eased);
            onUpdate?.Invoke(value);
        }
        if (ratio < 1f)
        {
            return false;
        }
        passesDone++;
        if (loopCount < 0 || passesDone < loopCount)
        {
            passed = 0f;
            reversed = pingPong && !reversed;
            return false;
        }
        return true;
    }

    internal void Complete()
    {
        if (destroysRect != null)
        {
            destroysRect.destroyed = true;
        }
        onComplete?.Invoke();
        onCompleteObject?.Invoke(onCompleteParam);
    }

    private static float Ease(LeanTweenType type, float r)
    {
        float inv = 1f - r;
        switch (type)
        {
            case LeanTweenType.easeInQuad:
                return r * r;
            case LeanTweenType.easeOutQuad:
                return 1f - inv * inv;
            case LeanTweenType.easeInCubic:
                return r * r * r;
            case LeanTweenType.easeOutCubic:
                return 1f - inv * inv * inv;
            case LeanTweenType.easeOutQuart:
                return 1f - inv * inv * inv * inv;
            case LeanTweenType.easeOutQuint:
                return 1f - inv * inv * inv * inv * inv;
            case LeanTweenType.easeInOutSine:
                return (float)(1.0 - Math.Cos(Math.PI * r)) / 2f;
            default:
                return r;
        }
    }
}
