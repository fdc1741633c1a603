// Stand-in for DOTween (DG.Tweening), a tweening asset: tweens move values linearly on Frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening;

public class Tween(object target, float duration, Action<float> apply)
{
    internal object target = target;
    internal bool paused;
    float elapsed;

    internal bool Step()
    {
        // Each step advances a fixed 1/60 s and moves the value linearly, unlike DOTween, whose
        // tweens follow the frame's delta time and ease with OutQuad by default.
        elapsed += 1 / 60f;
        bool done = elapsed >= duration - 1e-4f;
        apply(done ? 1 : elapsed / duration);
        return done;
    }
}

public static class DOTween
{
    internal static List<Tween> tweens = new();

    internal static Tween To(object target, float duration, Action<float> apply)
    {
        tweens.Add(new Tween(target, duration, apply));
        return tweens[^1];
    }

    public static void Pause(object target) => tweens.ForEach(t => t.paused |= t.target == target);
    internal static void Step() => tweens.RemoveAll(t => !t.paused && t.Step());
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
        DOTween.To(t, duration, k => t.anchoredPosition = start with { y = k < 1 ? start.y + (y - start.y) * k : y });
    }
}

// Moves its object along the waypoints. A killed tween is out of the list, so it plays no more.
public class DOTweenPath : MonoBehaviour
{
    public Vector3[] wayPoints;
    public float duration = 1;
    Tween tween;

    public void DOPlayForward()
    {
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

    public void DOPause() => tween?.paused = true;
    public void DOKill() => DOTween.tweens.Remove(tween ??= new Tween(this, 0, null));
}
