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
    public float fillAmount = 1f;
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

/// <summary>Sends functionName with the chosen item to eventReceiver when the selection changes.</summary>
public class UIPopupList : MonoBehaviour {
    public GameObject eventReceiver;
    public string functionName = "OnSelectionChange";
    public List<string> items = new List<string>();
    string mSelection;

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
