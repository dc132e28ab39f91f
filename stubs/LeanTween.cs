// Stand-in for the LeanTween library: moves a local y over game time, and delayed calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutBack, easeInBack }

public class LTDescr
{
    internal GameObject obj;
    internal float from, to, start, time;
    internal Action onComplete;

    /// <summary>
    /// The ease is ignored here, so tweens move linearly; LeanTween applies the chosen easing
    /// curve.
    /// </summary>
    public LTDescr setEase(LeanTweenType ease)
    {
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public class LeanTween
{
    static List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr moveLocalY(GameObject obj, float to, float time)
    {
        return Add(new LTDescr { obj = obj, from = obj.transform.localPosition.y, to = to, time = time });
    }

    public static LTDescr delayedCall(float delay, Action onComplete)
    {
        return Add(new LTDescr { time = delay, onComplete = onComplete });
    }

    static LTDescr Add(LTDescr tween)
    {
        tween.start = Engine.time;
        tweens.Add(tween);
        return tween;
    }

    internal static void update(float now)
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            float done = Math.Min(1, (now - tween.start) / tween.time);
            if (tween.obj != null) tween.obj.transform.localPosition.y = tween.from + (tween.to - tween.from) * done;
            if (done < 1) continue;
            tweens.Remove(tween);
            tween.onComplete?.Invoke();
        }
    }
}
