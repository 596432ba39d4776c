// Stand-in for the NGUI 2.x widgets the game's scripts call: nothing is drawn; each widget keeps
// the fields the scripts set (color, alpha, depth, spriteName, fillAmount, text) so they can be
// read back.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;
    public int depth;
    public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
    /// <summary>NGUI re-finds the widget's panel here; the stand-in has no panels to rebuild.</summary>
    public void ParentHasChanged() { }
}

public class UISprite : UIWidget {
    public enum Type { Simple, Sliced, Tiled, Filled }
    public string spriteName = "";
    [SerializeField] float mFillAmount = 1f;
    /// <summary>Clamped to 0..1, as NGUI's sprite does.</summary>
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
    public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite {
    public override Type type { get { return Type.Sliced; } }
}

public class UIFilledSprite : UISprite {
    public override Type type { get { return Type.Filled; } }
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UIPanel : MonoBehaviour {
    [SerializeField] float mAlpha = 1f;
    /// <summary>Clamped to 0..1, as NGUI's panel does.</summary>
    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

public class UICheckbox : MonoBehaviour {
    public bool isChecked;
}

public class UIAnchor : MonoBehaviour {
    public Vector2 relativeOffset;
}

/// <summary>A click shows the items, one child object named after each; a click on one selects it,
/// and a change of selection sends functionName with the item to eventReceiver.</summary>
public class UIPopupList : MonoBehaviour {
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public List<string> items = new List<string>();
    string mSelection;
    List<GameObject> mShown = new List<GameObject>();

    void OnClick() {
        bool open = mShown.Count == 0;
        Close();
        if (!open) return;
        foreach (string item in items) {
            GameObject go = new GameObject(item);
            go.transform.parent = transform;
            go.AddComponent<BoxCollider>().isTrigger = true;
            go.AddComponent<Item>().list = this;
            mShown.Add(go);
        }
    }

    void Close() {
        foreach (GameObject go in mShown) Destroy(go);
        mShown.Clear();
    }

    class Item : MonoBehaviour {
        public UIPopupList list;
        void OnClick() { list.selection = name; list.Close(); }
    }

    public string selection {
        get { return mSelection; }
        set {
            if (mSelection == value) return;
            mSelection = value;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
                eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public static class NGUITools {
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

/// <summary>Holds the languages; the chosen one is currentLanguage.</summary>
public class Localization : MonoBehaviour {
    public static Localization instance;
    public TextAsset[] languages;
    public string currentLanguage;

    void Awake() { instance = this; }
}
