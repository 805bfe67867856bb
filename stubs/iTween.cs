// Stand-in for the iTween plug-in: a tween is a component run by the frame loop over its time, with
// the ease taken at the call, ending exactly on its target (PunchScale back on the start scale).
using System;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo, easeOutBack, easeInBack }

    public static class Defaults { public static EaseType easeType = EaseType.linear; }

    string kind;
    Vector3 from, to;
    float duration, elapsed;
    EaseType ease;

    public static void MoveTo(GameObject target, Vector3 position, float time) => Add(target, "move", target.transform.position, position, time);

    public static void MoveFrom(GameObject target, Vector3 position, float time)
    {
        var end = target.transform.position;
        target.transform.position = position;
        Add(target, "move", position, end, time);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time) => Add(target, "scale", target.transform.localScale, scale, time);

    public static void PunchScale(GameObject target, Vector3 amount, float time) => Add(target, "punch", target.transform.localScale, amount, time);

    // A new tween of a kind replaces the one already running on the object.
    static void Add(GameObject target, string kind, Vector3 from, Vector3 to, float time)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) old.End();
        var tween = target.AddComponent<iTween>();
        tween.kind = kind; tween.from = from; tween.to = to; tween.duration = time; tween.ease = Defaults.easeType;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float p = Math.Min(1f, elapsed / duration);
        if (kind == "punch") transform.localScale = from + to * (float)(Math.Sin(Math.PI * 2 * p) * (1 - p));
        else
        {
            var v = p >= 1 ? to : from + (to - from) * Ease(p);
            if (kind == "move") transform.position = v; else transform.localScale = v;
        }
        if (p >= 1) End();
    }

    void End()
    {
        gameObject.components.Remove(this);
        destroyed = true;
    }

    float Ease(float p)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.easeOutExpo: return 1 - (float)Math.Pow(2, -10 * p);
            case EaseType.easeOutBack: p -= 1; return p * p * ((s + 1) * p + s) + 1;
            case EaseType.easeInBack: return p * p * ((s + 1) * p - s);
            default: return p;
        }
    }
}
