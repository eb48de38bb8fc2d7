// Stand-in for the iTween tweening library: MoveTo, ScaleTo and FadeTo with a Hashtable of x, y,
// scale or alpha, time, delay, islocal, easetype and name, plus Pause, Resume and StopByName.
// A tween is a component on its target that goes from where the value is to the target over
// `time` after `delay`, on scaled time; the ease is not read, the motion is linear.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    enum Kind { Move, Scale, Fade }

    Kind kind;
    Vector3 from, to;
    float fromAlpha, toAlpha;
    float duration, delay, elapsed;
    bool isLocal, begun, paused;
    public string tweenName;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Begin(target, Kind.Move, args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Begin(target, Kind.Scale, args); }
    public static void FadeTo(GameObject target, Hashtable args) { Begin(target, Kind.Fade, args); }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    static void Begin(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.duration = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.tweenName = args.ContainsKey("name") ? (string)args["name"] : null;
        Vector3 now = kind == Kind.Scale ? target.transform.localScale : tween.isLocal ? target.transform.localPosition : target.transform.position;
        if (args.ContainsKey("scale") && args["scale"] is Vector3 s) now = s;
        tween.to = new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), Number(args, "z", now.z));
        tween.toAlpha = Number(args, "alpha", 1f);
        if (tween.duration <= 0 && tween.delay <= 0) tween.Advance(0);
    }

    public static void Pause() { foreach (iTween t in All()) t.paused = true; }
    public static void Resume() { foreach (iTween t in All()) t.paused = false; }

    public static void StopByName(string name)
    {
        foreach (iTween t in All())
            if (t.tweenName == name) Destroy(t);
    }

    static iTween[] All()
    {
        return EngineHost.components.FindAll(c => c is iTween && c).ConvertAll(c => (iTween)c).ToArray();
    }

    void Update()
    {
        if (!paused) Advance(Time.deltaTime);
    }

    void Advance(float dt)
    {
        elapsed += dt;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = kind == Kind.Scale ? transform.localScale : isLocal ? transform.localPosition : transform.position;
            fromAlpha = Alpha();
        }
        float t = duration <= 0 ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
        Vector3 v = from + (to - from) * t;
        if (kind == Kind.Scale) transform.localScale = v;
        else if (kind == Kind.Move && isLocal) transform.localPosition = v;
        else if (kind == Kind.Move) transform.position = v;
        else SetAlpha(fromAlpha + (toAlpha - fromAlpha) * t);
        if (t >= 1f) Destroy(this);
    }

    float Alpha()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite) return sprite.color.a;
        Graphic graphic = GetComponent<Graphic>();
        return graphic ? graphic.color.a : 1f;
    }

    /// <summary>Sets the alpha of every sprite and UI graphic on the object and its children.</summary>
    public static void SetAlpha(GameObject target, float alpha)
    {
        foreach (SpriteRenderer s in target.GetComponentsInChildren<SpriteRenderer>(true)) { Color c = s.color; c.a = alpha; s.color = c; }
        foreach (Graphic g in target.GetComponentsInChildren<Graphic>(true)) { Color c = g.color; c.a = alpha; g.color = c; }
    }

    void SetAlpha(float alpha) { SetAlpha(gameObject, alpha); }
}
