// Stand-in for NGUI 2.x's input side: UICamera delivers hover, press and click to the object the
// driver names (there is no screen to raycast) when NGUI's ray could reach it, UIButtonMessage
// forwards those events to a method by name, UIButtonColor and UIButtonScale react to them,
// TweenColor fades a widget's colour.
using UnityEngine;

public class UICamera : MonoBehaviour {
    /// <summary>The widget under the mouse.</summary>
    public static RaycastHit lastHit;
    public static bool inputHasFocus;
    public static GameObject hoveredObject;
    static GameObject mPressed;

    static void Send(GameObject go, string message, object value) {
        if (go != null) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Whether NGUI's ray could hit the object: active, with a collider that is on, and not
    /// in a panel faded out to nothing (NGUI's panel visibility check).</summary>
    public static bool CanHit(GameObject go) {
        Collider c = go != null ? go.GetComponent<Collider>() : null;
        UIPanel panel = go != null ? go.GetComponentInParent<UIPanel>() : null;
        return c != null && c.enabled && go.activeInHierarchy && (panel == null || panel.alpha >= 0.001f);
    }

    /// <summary>Puts the mouse over a widget (null, or one the ray can't hit: over nothing).</summary>
    public static void Hover(GameObject go) {
        if (!CanHit(go)) go = null;
        lastHit = go == null ? new RaycastHit() : new RaycastHit { transform = go.transform, point = go.transform.position, collider = go.GetComponent<Collider>() };
        if (hoveredObject == go) return;
        if (hoveredObject) Send(hoveredObject, "OnHover", false);
        hoveredObject = go;
        Send(go, "OnHover", true);
    }

    public static void Press(GameObject go) {
        Hover(go);
        mPressed = hoveredObject;
        Send(mPressed, "OnPress", true);
    }

    /// <summary>Releases the press over the hovered widget; a release over the pressed one is a click.</summary>
    public static void Release() {
        GameObject pressed = mPressed;
        mPressed = null;
        Send(pressed, "OnPress", false);
        if (pressed != null && pressed == hoveredObject) Send(pressed, "OnClick", null);
    }

    public static void Click(GameObject go) { Press(go); Release(); }
}

/// <summary>NGUI's "collider manager": forwards an event of its widget to functionName on target.</summary>
public class UIButtonMessage : MonoBehaviour {
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }
    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnHover(bool isOver) { if (trigger == (isOver ? Trigger.OnMouseOver : Trigger.OnMouseOut)) Send(); }
    void OnPress(bool isPressed) { if (trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send(); }
    void OnClick() { if (trigger == Trigger.OnClick) Send(); }

    void Send() {
        if (string.IsNullOrEmpty(functionName)) return;
        (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>Tints tweenTarget's widget with the hover and pressed colours.</summary>
public class UIButtonColor : MonoBehaviour {
    public GameObject tweenTarget;
    public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
    public Color pressed = Color.grey;
    public float duration = 0.2f;
    protected bool mStarted;
    Color mColor;

    public Color defaultColor { get { if (!mStarted) { mStarted = true; Init(); } return mColor; } }

    void Start() { if (!mStarted) { mStarted = true; Init(); } }

    protected void Init() {
        if (tweenTarget == null) tweenTarget = gameObject;
        UIWidget w = tweenTarget.GetComponent<UIWidget>();
        mColor = w != null ? w.color : Color.white;
    }

    protected virtual void OnEnable() { if (mStarted) TweenColor.Begin(tweenTarget, duration, mColor); }
    public virtual void OnHover(bool isOver) {
        if (tweenTarget != null) TweenColor.Begin(tweenTarget, duration, isOver ? hover : defaultColor);
    }
    public virtual void OnPress(bool isPressed) {
        if (tweenTarget != null) TweenColor.Begin(tweenTarget, duration, isPressed ? pressed : defaultColor);
    }
}

/// <summary>Scales tweenTarget up on hover and down on press, from the scale it had when set up.</summary>
public class UIButtonScale : MonoBehaviour {
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    Vector3 mScale;
    bool mStarted;

    void Start() { if (!mStarted) UpdateScale(); }

    /// <summary>The project's own addition: takes the target's current scale as the one to scale from.</summary>
    public void UpdateScale() {
        mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    void OnHover(bool isOver) { if (mStarted) tweenTarget.localScale = isOver ? Vector3.Scale(mScale, hover) : mScale; }
    void OnPress(bool isPressed) { if (mStarted) tweenTarget.localScale = isPressed ? Vector3.Scale(mScale, pressed) : mScale; }
}

public class UITweener : MonoBehaviour {
    public float duration = 1f;
    protected float mFactor;
    protected virtual void OnUpdate(float factor) { }

    void Update() {
        mFactor = duration > 0 ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
        OnUpdate(mFactor);
        if (mFactor >= 1f) enabled = false;
    }
}

/// <summary>Moves a widget's colour to a target colour over a duration.</summary>
public class TweenColor : UITweener {
    public Color from, to;

    public Color color {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : to; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }

    protected override void OnUpdate(float factor) { color = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color) {
        TweenColor tc = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
        tc.from = tc.color;
        tc.to = color;
        tc.duration = duration;
        tc.mFactor = 0;
        tc.enabled = true;
        return tc;
    }
}
