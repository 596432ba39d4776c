/*
 * Parses and runs the start program's text commands against the built scene, one line at a time.
 * Run splits a line into words and also keeps the text after the first word as a path, then drives
 * input through Driver and UICamera and advances frames after each action. Paths resolve through
 * Matches, which checks each of Driver.SceneObjects by name and then looks up any child path below
 * it; Find, Need, All and Hit build on it in turn. Argument, index and format errors become one
 * error line and the run goes on, while Status and Show write the game's state as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// The start program's commands (key, hold, release, aim, click, drag, hover, wait, status, show,
/// quit), one a line; a bad command or an unknown path answers with an error line.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Invariant culture, so "0.5" reads the same whatever the machine's locale; a malformed number
    /// throws FormatException, which Run reports as a bad command.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// The ignoreCase flag is true, so "space" and "Space" both give KeyCode.Space.
    /// </summary>
    static KeyCode Key(string s)
    {
        KeyCode k;
        if (!Enum.TryParse(s, true, out k)) throw new ArgumentException("unknown key " + s);
        return k;
    }

    /// <summary>Each object at the path: every object of that name, or the child path below each.</summary>
    static List<GameObject> Matches(string path)
    {
        // The count of 2 splits only at the first slash:
        // "SkillGridCover/GridButton_0/CheckedBorder" gives "SkillGridCover" and
        // "GridButton_0/CheckedBorder", and FindChild then walks the second part.
        string[] parts = path.Split(new[] { '/' }, 2);
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject go in Driver.SceneObjects)
        {
            // A different name gives null, a bare name gives the object itself, and otherwise the
            // child at the rest of the path, or null if it is absent. Several objects can share a
            // name, so the list can hold more than one match.
            Transform t = go.name != parts[0] ? null : parts.Length == 1 ? go.transform : go.transform.FindChild(parts[1]);
            if (t != null) found.Add(t.gameObject);
        }
        return found;
    }

    /// <summary>The object at a path of child names below a name: the first active one, else any.</summary>
    public static GameObject Find(string path)
    {
        List<GameObject> found = Matches(path);
        // The first active match comes first; otherwise the first match, even if it is inactive;
        // null when nothing matches.
        return found.Find(go => go.activeInHierarchy) ?? (found.Count > 0 ? found[0] : null);
    }

    static GameObject Need(string path)
    {
        GameObject go = Find(path);
        if (go == null) throw new ArgumentException("nothing at " + path);
        return go;
    }

    /// <summary>Every active object at the path (rooms may share a name), else the one Find gives.</summary>
    static List<GameObject> All(string path)
    {
        List<GameObject> active = Matches(path).FindAll(go => go.activeInHierarchy);
        // With no active match, Need returns the first inactive one or throws, so show still
        // reports an inactive object.
        return active.Count > 0 ? active : new List<GameObject> { Need(path) };
    }

    /// <summary>An object UICamera's ray can reach: active, with its collider on, in a panel that shows.</summary>
    static GameObject Hit(string path)
    {
        GameObject go = Need(path);
        if (!UICamera.CanHit(go)) throw new ArgumentException(path + " can't be hit: inactive, its collider missing or off, or its panel faded out");
        return go;
    }

    /// <summary>Runs one command line; false once the run should end.</summary>
    public static bool Run(string line)
    {
        // Empty entries are dropped, so extra spaces make no blank words; a blank line does
        // nothing and keeps the run going.
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // click, hover and show take this whole remainder as their path, while drag reads w[1] and
        // w[2], so its two paths cannot contain spaces.
        string rest = line.Trim().Substring(w[0].Length).Trim();   // a path may hold spaces
        try
        {
            switch (w[0].ToLowerInvariant())
            {
                case "key":
                    // The key is down for one frame, or for the given seconds through Driver.Run,
                    // then released with one more frame so the release is seen: "key Space 0.5"
                    // holds Space for half a second.
                    KeyCode k = Key(w[1]);
                    Driver.SetKey(k, true);
                    if (w.Length > 2) Driver.Run(F(w[2])); else Driver.Frame();
                    Driver.SetKey(k, false);
                    Driver.Frame();
                    break;
                // hold and release only change the key state and step one frame, so a held key
                // stays down through later commands.
                case "hold": Driver.SetKey(Key(w[1]), true); Driver.Frame(); break;
                case "release": Driver.SetKey(Key(w[1]), false); Driver.Frame(); break;
                // Takes x and z; y is always 0.
                case "aim": Driver.AimAt(new Vector3(F(w[1]), 0, F(w[2]))); Driver.Frame(); break;
                case "click": UICamera.Click(Hit(rest)); Driver.Frame(); break;
                case "hover": UICamera.Hover(Hit(rest)); Driver.Frame(); break;
                case "drag":
                    // Both ends are checked before any input, so a bad path leaves no press
                    // pending.
                    GameObject from = Hit(w[1]), to = Hit(w[2]);
                    UICamera.Press(from); Driver.Frame();
                    UICamera.Hover(to); Driver.Frame();
                    UICamera.Release(); Driver.Frame();
                    break;
                case "wait": Driver.Run(F(w[1])); break;
                case "status": Driver.Print(Status()); break;
                case "show": foreach (GameObject go in All(rest)) Driver.Print(Show(go)); break;
                // quit ends the run at once; every other command returns whether the game itself
                // asked to quit.
                case "quit": return false;
                default: throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            // ArgumentException carries its own message (unknown key, nothing at a path, can't be
            // hit, unknown command); a missing word (IndexOutOfRangeException) or a bad number
            // echoes the trimmed line. Any other exception leaves Run.
            Driver.Print("error: " + (e is ArgumentException ? e.Message : "bad command: " + line.Trim()));
        }
        return !Driver.QuitRequested;
    }

    public static string Status()
    {
        StringBuilder s = new StringBuilder();
        s.AppendFormat(CultureInfo.InvariantCulture, "time {0:0.00} level {1}", Time.timeSinceLevelLoad, Application.loadedLevelName);
        GameObject player = GameObject.Find("Player");
        // With no Player or Globals, only the time and level name are printed.
        if (player != null && Globals.instance)
        {
            CharacterStatus cs = player.GetComponent<CharacterStatus>();
            // hp is shown with at most one decimal, e.g. "hp 87.5/100".
            s.AppendFormat(CultureInfo.InvariantCulture, " player {0} hp {1:0.#}/{2:0.#}", player.transform.position, cs.Hp, cs.MaxHp);
            if (Globals.CurrentRoom)
                s.AppendFormat(" room {0} {1}", Globals.CurrentRoom.transform.parent.name, Globals.CurrentRoom.roomState);
            int alive = 0;
            foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy"))
                if (e.GetComponent<CharacterStatus>().WasSpawned) alive++;
            s.AppendFormat(" enemies {0} doors {1}", alive, Globals.IsDoorsClosed ? "closed" : "open");
            s.Append(Globals.IsGamePaused ? " paused" : " running");
        }
        return s.ToString();
    }

    public static string Show(GameObject go)
    {
        StringBuilder s = new StringBuilder();
        s.AppendFormat("{0}: {1}, position {2}, rotation {3}, scale {4}", go.name, go.activeInHierarchy ? "active" : "inactive",
            go.transform.position, go.transform.eulerAngles, go.transform.lossyScale);
        foreach (Component c in go.GetComponents<Component>())
        {
            // The header already gives the Transform's position, rotation and scale.
            if (c is Transform) continue;
            s.Append("\n  ").Append(c.GetType().Name);
            List<string> fields = new List<string>();
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                fields.Add(f.Name + "=" + Value(f.GetValue(c)));
            // Of the properties, only these five names are listed.
            foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                if (p.Name == "enabled" || p.Name == "alpha" || p.Name == "fillAmount" || p.Name == "isPlaying" || p.Name == "text")
                    fields.Add(p.Name + "=" + Value(p.GetValue(c)));
            if (fields.Count > 0) s.Append(" ").Append(string.Join(", ", fields));
        }
        return s.ToString();
    }

    static string Value(object v)
    {
        if (v == null) return "null";
        // A destroyed Unity object tests false through its bool conversion and prints "null", like
        // a real null.
        if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
        if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
        // Collections print only their count, e.g. a list of three prints "[3]".
        if (v is System.Collections.ICollection) return "[" + ((System.Collections.ICollection)v).Count + "]";
        return v.ToString();
    }
}
