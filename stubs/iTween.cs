// Stand-in for iTween (outside code): each tween is a component on its object that changes the
// object over "time" (or distance over "speed" where given) after "delay", and then calls
// "oncomplete" on its target. Keys are matched in any case. Motion is linear whatever "easetype"
// says; "looptype" pingPong goes back and forth.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuart, easeOutBack, easeInOutBack }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    bool relative, local, started, forward = true;
    float delay, duration, elapsed, applied;
    Color colorFrom, colorTo;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return h;
    }

    static float F(Hashtable h, string key, float value) { return h.Contains(key) ? System.Convert.ToSingle(h[key]) : value; }
    static Vector3 Axes(Hashtable h, Vector3 v)
    {
        if (h["position"] is Vector3 p) return p;
        if (h["amount"] is Vector3 a) return a;
        return new Vector3(F(h, "x", v.x), F(h, "y", v.y), F(h, "z", v.z));
    }

    static iTween Launch(GameObject go, string kind, Hashtable args)
    {
        if (kind != "moveby" && kind != "moveadd" && kind != "rotateadd")
            foreach (iTween old in go.GetComponents().Where(t => t.kind.Substring(0, 4) == kind.Substring(0, 4) && !t.relative)) Destroy(old);
        iTween t = go.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.local = args["islocal"] is bool b && b;
        t.delay = F(args, "delay", 0);
        t.relative = kind == "moveby" || kind == "moveadd" || kind == "rotateadd";
        Vector3 now = kind.StartsWith("scale") ? go.transform.localScale
            : kind.StartsWith("rotate") ? go.transform.eulerAngles
            : t.local ? go.transform.localPosition : go.transform.position;
        Vector3 target = Axes(args, t.relative ? Vector3.zero : now);
        if (kind.EndsWith("from")) { t.from = target; t.to = now; }
        else if (t.relative) { t.from = Vector3.zero; t.to = target; }
        else { t.from = now; t.to = target; }
        if (kind == "colorfrom")
        {
            t.colorTo = Tint(go);
            t.colorFrom = new Color(F(args, "r", t.colorTo.r), F(args, "g", t.colorTo.g), F(args, "b", t.colorTo.b), F(args, "a", t.colorTo.a));
        }
        t.duration = args.Contains("speed") ? (t.to - t.from).magnitude / F(args, "speed", 1) : F(args, "time", 1);
        if (t.delay <= 0) t.Begin();
        return t;
    }
    static Color Tint(GameObject go)
    {
        var s = go.GetComponent<tk2dBaseSprite>();
        var m = go.GetComponent<tk2dTextMesh>();
        return s != null ? s.color : m != null ? m.color : Color.white;
    }

    void Begin()
    {
        started = true;
        Call("onstart");
        Apply(0);
    }

    void Update()
    {
        if (!started)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float p = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(forward ? p : 1 - p);
        if (p < 1) return;
        if (args["looptype"] is LoopType l && l == LoopType.pingPong) { forward = !forward; elapsed = 0; return; }
        Destroy(this);
        Call("oncomplete");
    }

    void Apply(float p)
    {
        Transform tr = transform;
        Vector3 v = Vector3.Lerp(from, to, p);
        switch (kind)
        {
            case "moveby":
            case "moveadd":
                tr.position += (to - from) * (p - applied);
                break;
            case "rotateadd":
                tr.eulerAngles += (to - from) * (p - applied);
                break;
            case "scaleto":
            case "scalefrom":
                tr.localScale = v;
                break;
            case "colorfrom":
                Color c = colorFrom + new Color((colorTo.r - colorFrom.r) * p, (colorTo.g - colorFrom.g) * p, (colorTo.b - colorFrom.b) * p, (colorTo.a - colorFrom.a) * p);
                var s = GetComponent<tk2dBaseSprite>();
                var m = GetComponent<tk2dTextMesh>();
                if (s != null) s.color = c;
                if (m != null) m.color = c;
                break;
            default:
                if (local) tr.localPosition = v; else tr.position = v;
                break;
        }
        applied = p;
    }

    void Call(string key)
    {
        if (!(args[key] is string method)) return;
        GameObject target = args[key + "target"] as GameObject ?? gameObject;
        target.SendMessage(method, args[key + "params"]);
    }

    public static void MoveTo(GameObject go, Hashtable args) { Launch(go, "moveto", args); }
    public static void MoveFrom(GameObject go, Hashtable args) { Launch(go, "movefrom", args); }
    public static void MoveAdd(GameObject go, Hashtable args) { Launch(go, "moveadd", args); }
    public static void MoveBy(GameObject go, Hashtable args) { Launch(go, "moveby", args); }
    public static void ScaleTo(GameObject go, Hashtable args) { Launch(go, "scaleto", args); }
    public static void ScaleFrom(GameObject go, Hashtable args) { Launch(go, "scalefrom", args); }
    public static void ColorFrom(GameObject go, Hashtable args) { Launch(go, "colorfrom", args); }
    public static void RotateAdd(GameObject go, Hashtable args) { Launch(go, "rotateadd", args); }
    public static void Init(GameObject go) { }
    /// <summary>Ends every tween of the object where it stands.</summary>
    public static void Stop(GameObject go)
    {
        foreach (iTween t in go.GetComponents()) Destroy(t);
    }
}

static class iTweenLookup
{
    internal static iTween[] GetComponents(this GameObject go) { return go.components.OfType<iTween>().ToArray(); }
}
