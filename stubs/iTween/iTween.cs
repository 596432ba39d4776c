// Stand-in for iTween: each tween is a component on its object that moves a position, scale,
// renderer colour or plain value over game time, sends onupdate by name each frame and oncomplete
// by name at the end. Hash keys are case-insensitive. A tween with only a time and an oncomplete
// is a timer.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
    public enum EaseType { linear, easeOutQuad, easeInCubic, easeInOutCubic }

    public string type, method, tweenName;
    Hashtable args;
    float time = 1f, elapsed;
    /// <summary>
    /// Tweens default to linear easing here. iTween's own default is easeOutExpo, and it offers
    /// many more ease types than these four.
    /// </summary>
    EaseType ease = EaseType.linear;
    Vector3 fromV, toV;
    Color fromC, toC;
    bool colorHasRgb;

    public static Hashtable Hash(params object[] pairs) {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i].ToString().ToLowerInvariant()] = pairs[i + 1];
        return h;
    }

    static float F(object o) { return System.Convert.ToSingle(o); }

    static iTween Launch(GameObject target, string type, string method, Hashtable args) {
        Hashtable lower = new Hashtable();
        foreach (DictionaryEntry e in args) lower[e.Key.ToString().ToLowerInvariant()] = e.Value;
        if (type != "value")
            foreach (iTween old in target.GetComponents<iTween>())
                if (old.enabled && old.type == type && old.method == method) old.Finish(false);
        iTween t = target.AddComponent<iTween>();
        t.type = type; t.method = method; t.args = lower;
        // Only time, easetype and name are read from the hash. Keys such as delay, speed, looptype
        // and islocal have no effect here, though iTween honours them.
        if (lower.ContainsKey("time")) t.time = F(lower["time"]);
        if (lower.ContainsKey("easetype")) t.ease = (EaseType)lower["easetype"];
        if (lower.ContainsKey("name")) t.tweenName = (string)lower["name"];
        return t;
    }

    /// <summary>As iTween does, the start values are read when the tween starts, not when it is made.</summary>
    void Start() {
        Transform tr = transform;
        if (type == "move") {
            fromV = tr.position;
            if (method == "by") toV = fromV + (Vector3)args["amount"];
            else toV = new Vector3(Get("x", fromV.x), Get("y", fromV.y), Get("z", fromV.z));
        } else if (type == "scale") {
            fromV = tr.localScale; toV = (Vector3)args["scale"];
        } else if (type == "value") {
            fromV = new Vector3(F(args["from"]), 0, 0); toV = new Vector3(F(args["to"]), 0, 0);
        } else if (type == "color") {
            Color now = renderer != null && renderer.material != null ? renderer.material.color : Color.white;
            Color given = new Color(Get("r", now.r), Get("g", now.g), Get("b", now.b), Get("a", now.a));
            colorHasRgb = args.ContainsKey("r") || args.ContainsKey("g") || args.ContainsKey("b");
            if (method == "from") { fromC = given; toC = now; } else { fromC = now; toC = given; }
        }
    }

    float Get(string key, float fallback) { return args.ContainsKey(key) ? F(args[key]) : fallback; }

    float Ease(float t) {
        switch (ease) {
            case EaseType.easeOutQuad: return -t * (t - 2f);
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(-2f * t + 2f, 3f) / 2f;
            default: return t;
        }
    }

    void Apply(float k) {
        if (type == "move") transform.position = fromV + (toV - fromV) * k;
        else if (type == "scale") transform.localScale = fromV + (toV - fromV) * k;
        else if (type == "color") {
            Color c = fromC + (toC - fromC) * k;
            foreach (Renderer r in GetComponentsInChildren<Renderer>())
                if (r.material != null) r.material.color = colorHasRgb ? c : new Color(r.material.color.r, r.material.color.g, r.material.color.b, c.a);
        } else if (type == "value" && args.ContainsKey("onupdate")) {
            GameObject to = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : gameObject;
            to.SendMessage((string)args["onupdate"], fromV.x + (toV.x - fromV.x) * k, SendMessageOptions.DontRequireReceiver);
        }
    }

    void Update() {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        Apply(Ease(t));
        if (t >= 1f) Finish(true);
    }

    void Finish(bool complete) {
        enabled = false;
        Destroy(this);
        if (complete && args.ContainsKey("oncomplete")) {
            GameObject to = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            to.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", "to", args); }
    public static void MoveTo(GameObject target, Vector3 position, float time) {
        Launch(target, "move", "to", Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
    }
    public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, "move", "by", Hash("amount", amount, "time", time)); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", "to", Hash("scale", scale, "time", time)); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", "to", args); }
    public static void ColorTo(GameObject target, Color color, float time) {
        Launch(target, "color", "to", Hash("r", color.r, "g", color.g, "b", color.b, "a", color.a, "time", time));
    }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "color", "to", args); }
    public static void FadeTo(GameObject target, float alpha, float time) { Launch(target, "color", "to", Hash("a", alpha, "time", time)); }
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, "color", "from", args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", "to", args); }

    /// <summary>Moves current toward target by a share of the gap that grows with speed and the frame time.</summary>
    public static float FloatUpdate(float current, float target, float speed) {
        // The step is clamped so it never passes the target. iTween adds the unclamped product of
        // gap, speed and deltaTime, which can overshoot when speed times deltaTime exceeds one.
        return current + (target - current) * Mathf.Clamp01(speed * Time.deltaTime);
    }

    /// <summary>Stops the object's tweens whose type and method begin with the given type, as iTween does.</summary>
    public static void Stop(GameObject target, string type) {
        foreach (iTween t in target.GetComponents<iTween>())
            if (t.enabled && (t.type + t.method).StartsWith(type, System.StringComparison.OrdinalIgnoreCase)) t.Finish(false);
    }

    /// <summary>Stops the object's tweens of that name.</summary>
    public static void StopByName(GameObject target, string name) {
        foreach (iTween t in target.GetComponents<iTween>())
            if (t.enabled && t.tweenName == name) t.Finish(false);
    }
}
