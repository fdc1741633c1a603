// Stand-in for DOTween (DG.Tweening), a tweening asset: each tween moves its value linearly on the
// engine stand-in's frames and reaches its end value when its duration has passed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening;

public class Tween
{
    internal object target;
    internal float duration, elapsed;
    internal Action<float> apply;
    internal bool paused;
}

public static class DOTween
{
    internal static List<Tween> tweens = new();

    internal static Tween To(object target, float duration, Action<float> apply)
    {
        var tween = new Tween { target = target, duration = duration, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    public static void Pause(object target) => tweens.ForEach(t => t.paused |= t.target == target);

    internal static void Step()
    {
        foreach (var t in tweens.Where(t => !t.paused).ToList())
        {
            t.elapsed += 1 / 60f;
            float k = t.elapsed >= t.duration - 1e-4f ? 1 : t.elapsed / t.duration;
            t.apply(k);
            if (k == 1) tweens.Remove(t);
        }
    }
}

public static class ShortcutExtensions
{
    public static void DOScale(this Transform t, Vector3 to, float duration)
    {
        var start = t.localScale;
        DOTween.To(t, duration, k => t.localScale = Vector3.Lerp(start, to, k));
    }

    public static void DOLocalMove(this Transform t, Vector3 to, float duration)
    {
        var start = t.localPosition;
        DOTween.To(t, duration, k => t.localPosition = Vector3.Lerp(start, to, k));
    }

    public static void DOLocalMoveY(this Transform t, float y, float duration) => t.DOLocalMove(t.localPosition with { y = y }, duration);

    public static void DOAnchorPosY(this RectTransform t, float y, float duration)
    {
        var start = t.anchoredPosition;
        DOTween.To(t, duration, k => t.anchoredPosition = start with { y = Mathf.Lerp(start.y, y, k) });
    }
}

/// <summary>
/// A tween along waypoints, from where the object stands: DOPlayForward starts or resumes it,
/// DOPause stops it where it is, DOKill ends it for good.
/// </summary>
public class DOTweenPath : MonoBehaviour
{
    public Vector3[] wayPoints;
    public float duration = 1;
    Tween tween;
    bool killed;

    public void DOPlayForward()
    {
        if (killed) return;
        if (tween == null)
        {
            var points = wayPoints.Prepend(transform.localPosition).ToArray();
            tween = DOTween.To(this, duration, k =>
            {
                float s = k * (points.Length - 1);
                int i = Math.Min((int)s, points.Length - 2);
                transform.localPosition = Vector3.Lerp(points[i], points[i + 1], s - i);
            });
        }
        tween.paused = false;
    }

    public void DOPause()
    {
        if (tween != null) tween.paused = true;
    }

    public void DOKill()
    {
        killed = true;
        DOTween.tweens.Remove(tween);
    }
}
