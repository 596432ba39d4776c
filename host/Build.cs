using System;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Shorthands for laying out a level's objects the way the scene and its prefabs hold them.
/// </summary>
static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> init = null) where T : Component
    {
        T c = go.AddComponent<T>();
        if (init != null) init(c);
        return c;
    }

    /// <summary>Adds a component and hands back the object, for chaining.</summary>
    public static GameObject With<T>(this GameObject go, Action<T> init = null) where T : Component
    {
        go.Add(init);
        return go;
    }

    public static GameObject Box(this GameObject go, float sx, float sy, float sz, bool trigger)
    {
        return go.With<BoxCollider>(b => { b.size = new Vector3(sx, sy, sz); b.isTrigger = trigger; });
    }

    public static GameObject Body(this GameObject go, bool kinematic = false, float drag = 0)
    {
        return go.With<Rigidbody>(r => { r.isKinematic = kinematic; r.drag = drag; });
    }

    public static GameObject Mesh(this GameObject go, string material = "Default")
    {
        go.Add<MeshFilter>();
        return go.With<MeshRenderer>(r => r.material = Mat(material));
    }

    public static Material Mat(string name) { return new Material { name = name }; }

    public static GameObject Sprite(string name, GameObject parent, string sprite = "", float alpha = 1)
    {
        GameObject go = Obj(name, parent);
        go.Add<UISprite>(s => { s.spriteName = sprite; s.alpha = alpha; });
        return go;
    }

    public static GameObject Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent);
        go.Add<UILabel>(l => l.text = text);
        return go;
    }

    /// <summary>An NGUI panel that fades through FadeEffect.</summary>
    public static GameObject Panel(string name, GameObject parent, float alpha)
    {
        GameObject go = Obj(name, parent);
        go.Add<UIPanel>(p => p.alpha = alpha);
        go.Add<FadeEffect>();
        return go;
    }

    /// <summary>A clickable widget whose event is forwarded to a method by name (NGUI's collider manager).</summary>
    public static GameObject Button(this GameObject go, UIButtonMessage.Trigger trigger, string function, GameObject target = null)
    {
        if (go.GetComponent<Collider>() == null) go.Box(1, 1, 1, true);
        go.Add<UIButtonMessage>(m => { m.trigger = trigger; m.functionName = function; m.target = target; });
        return go;
    }

    /// <summary>Takes a built object out of the scene as a prefab asset.</summary>
    public static GameObject Prefab(GameObject go) { return Driver.MakeAsset(go); }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>A named sound: an AudioSource with a clip of that name, played through SoundBox.</summary>
    public static SoundBox SoundBox(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.Add<AudioSource>(a => a.clip = Clip(name));
        return go.Add<SoundBox>();
    }
}
