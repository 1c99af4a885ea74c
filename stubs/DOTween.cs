// Stand-in for DOTween (DG.Tweening): only the members src/ calls. A tween moves its transform each frame,
// shaped by its ease, then runs OnComplete once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum Ease
{
    // 0, no ease set, runs evenly.
    OutBounce = 1,
    InBounce,
    InExpo,
    OutCirc,
}

public class Tween
{
    internal static readonly List<Tween> Running = new();
    private readonly float _duration;
    private readonly Action<float> _apply;
    private float _elapsed;
    /// <summary>
    /// With no ease set this stub runs evenly; DOTween uses its default ease, OutQuad unless
    /// changed.
    /// </summary>
    private Ease _ease;
    private Action _onComplete;

    // apply sets the transform for the eased progress, 0 to 1.
    internal Tween(float duration, Action<float> apply)
    {
        (_duration, _apply) = (duration, apply);
        Running.Add(this);
    }

    public Tween SetEase(Ease ease) { _ease = ease; return this; }
    public Tween OnComplete(Action action) { _onComplete = action; return this; }

    internal static void Step(float deltaTime)
    {
        foreach (Tween tween in Running.ToArray())
        {
            tween._elapsed += deltaTime;
            float t = tween._elapsed / tween._duration;
            tween._apply(t >= 1 ? 1 : Eased(tween._ease, t));
            if (t >= 1)
            {
                Running.Remove(tween);
                tween._onComplete?.Invoke();
            }
        }
    }

    private static float Eased(Ease ease, float t) => ease switch
    {
        Ease.OutBounce => OutBounce(t),
        Ease.InBounce => 1 - OutBounce(1 - t),
        Ease.InExpo => MathF.Pow(2, 10 * (t - 1)),
        Ease.OutCirc => MathF.Sqrt(1 - (t - 1) * (t - 1)),
        _ => t,
    };

    private static float OutBounce(float t) =>
        t < 1 / 2.75f ? 7.5625f * t * t
        : t < 2 / 2.75f ? 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f
        : t < 2.5f / 2.75f ? 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f
        : 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
}

public static class ShortcutExtensions
{
    public static Tween DOMove(this Transform transform, Vector3 end, float duration)
    {
        Vector3 start = transform.position;
        return new Tween(duration, p => transform.position = start * (1 - p) + end * p);
    }

    public static Tween DOPunchRotation(this Transform transform, Vector3 punch, float duration, int vibrato)
    {
        Vector3 start = transform.rotation;
        return new Tween(duration, p => transform.rotation = start + punch * (MathF.Sin(p * vibrato * MathF.PI) * (1 - p)));
    }

    /// <summary>
    /// Vibrato, randomness and snapping are ignored here; in DOTween they set how often the shake
    /// changes direction, how random the directions are and whether positions snap to whole
    /// numbers.
    /// </summary>
    public static Tween DOShakePosition(this Transform transform, float duration, float strength, int vibrato,
        float randomness, bool snapping, bool fadeOut)
    {
        Vector3 start = transform.position;
        return new Tween(duration, p => transform.position = start + new Vector3(UnityEngine.Random.Range(-strength,
            strength), UnityEngine.Random.Range(-strength, strength), 0) * (fadeOut || p >= 1 ? 1 - p : 1));
    }
}
