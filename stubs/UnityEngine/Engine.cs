// Stand-in for the Unity engine's player loop: the scene's objects, the script lifecycle in Unity's
// order (Awake/OnEnable, Start, FixedUpdate, physics messages, Update, coroutines, LateUpdate,
// end-of-frame Destroy), SendMessage by name through reflection, coroutines and Instantiate.
// The start program and the tests drive it through UnityEngine.StandIn.Driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Runs a scene one frame at a time. Objects and their behaviours are kept in the engine's
    /// lists, and Refresh brings each behaviour's Awake, OnEnable and OnDisable into line with
    /// whether its object is active, queuing Start for later. Frame then works through those lists.
    /// Coroutines are stacks of enumerators, stepped until they yield a wait. Destroy only queues
    /// objects; EndFrame removes them and then runs any pending level load. Instantiate builds the
    /// whole clone tree with lifecycle calls held back, then refreshes it once, when it is
    /// complete.
    /// </summary>
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction {
        internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal MonoBehaviour m_Owner;
        internal bool m_Done;
        internal float m_ResumeAt = -1;
        internal Coroutine m_WaitFor;
        internal int m_LastFrame = -1;
    }

    internal static class Engine {
        internal static List<GameObject> s_Objects = new List<GameObject>();
        internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static List<Object> s_DestroyQueue = new List<Object>();
        static List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static bool s_Loading;
        internal static string s_PendingLevel;
        static Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

        internal static void AddToScene(GameObject go) {
            go.m_InScene = true;
            s_Objects.Add(go);
            foreach (Component c in go.m_Components)
                if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
        }

        internal static void RemoveFromScene(GameObject go) {
            Walk(go, true, o => {
                o.m_InScene = false;
                s_Objects.Remove(o);
                foreach (Component c in o.m_Components) if (c is MonoBehaviour) s_Behaviours.Remove((MonoBehaviour)c);
            });
        }

        internal static void Walk(GameObject go, bool includeInactive, Action<GameObject> visit) {
            if (!includeInactive && !go.activeInHierarchy) return;
            visit(go);
            foreach (Transform child in go.transform) Walk(child.gameObject, includeInactive, visit);
        }

        internal static Component AddComponent(GameObject go, Type type) {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && go.m_InScene) {
                s_Behaviours.Add(mb);
                Refresh(mb);
            }
            return c;
        }

        /// <summary>Brings one behaviour's Awake/OnEnable/OnDisable state up to date with its object.</summary>
        internal static void Refresh(MonoBehaviour mb) {
            if (s_Loading || mb.m_Destroyed || !mb.gameObject.m_InScene) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.m_Awoken) {
                mb.m_Awoken = true;
                Call(mb, "Awake", null);
            }
            bool live = active && mb.enabled && mb.m_Awoken && !mb.m_Destroyed;
            if (live && !mb.m_Live) {
                mb.m_Live = true;
                Call(mb, "OnEnable", null);
                if (!mb.m_Started && !s_PendingStart.Contains(mb)) s_PendingStart.Add(mb);
            } else if (!live && mb.m_Live) {
                mb.m_Live = false;
                Call(mb, "OnDisable", null);
            }
            if (!active) mb.m_Coroutines.Clear();
        }

        internal static void RefreshTree(GameObject go) {
            if (s_Loading || !go.m_InScene) return;
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            Walk(go, true, o => { foreach (Component c in o.m_Components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c); });
            foreach (MonoBehaviour mb in all) Refresh(mb);
        }

        /// <summary>Ends a level build: every object built gets Awake and OnEnable, in build order.</summary>
        internal static void FinishLoading() {
            s_Loading = false;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) Refresh(mb);
        }

        // ---------------------------------------------------------------- messages

        static MethodInfo[] FindMethods(Type type, string name) {
            MethodInfo[] found;
            if (s_Methods.TryGetValue((type, name), out found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
                List<MethodInfo> here = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) here.Add(m);
                if (here.Count > 0) { found = here.ToArray(); break; }
            }
            s_Methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message method on one behaviour; false when it has none that fits.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value) {
            MethodInfo[] methods = FindMethods(mb.GetType(), name);
            if (methods.Length == 0) return false;
            MethodInfo pick = null;
            foreach (MethodInfo m in methods) {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value != null && ps[0].ParameterType.IsInstanceOfType(value)) { pick = m; break; }
            }
            if (pick == null) foreach (MethodInfo m in methods) if (m.GetParameters().Length == 0) { pick = m; break; }
            if (pick == null && value == null) pick = methods[0];
            if (pick == null) {
                Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong parameter type");
                return true;
            }
            object[] args = null;
            if (pick.GetParameters().Length == 1) {
                Type pt = pick.GetParameters()[0].ParameterType;
                args = new object[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            Invoke(mb, pick, args);
            return true;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args) {
            try {
                return m.Invoke(target, args);
            } catch (TargetInvocationException e) {
                LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static void LogException(Exception e) {
            string where = "";
            if (e.StackTrace != null)
                foreach (string frame in e.StackTrace.Split('\n'))
                    if (!frame.Trim().StartsWith("at System.")) { where = frame.Trim(); break; }
            // Unity logs an exception with its full stack trace. Here the message gets only the
            // first frame that does not start with "at System.", or nothing when the trace is
            // null.
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
        }

        internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options, bool broadcast) {
            List<MonoBehaviour> targets = new List<MonoBehaviour>(go.GetComponents<MonoBehaviour>());
            if (broadcast)
                foreach (Transform child in go.transform)
                    Walk(child.gameObject, false, o => targets.AddRange(o.GetComponents<MonoBehaviour>()));
            bool received = false;
            foreach (MonoBehaviour mb in targets) if (!mb.m_Destroyed && Call(mb, name, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            Coroutine co = new Coroutine { m_Owner = owner };
            co.m_Stack.Push(routine);
            owner.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co) {
            co.m_LastFrame = Time.frameCount;
            while (co.m_Stack.Count > 0) {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try {
                    more = top.MoveNext();
                } catch (Exception e) {
                    LogException(e);
                    more = false;
                    co.m_Stack.Clear();
                }
                if (!more) {
                    if (co.m_Stack.Count > 0) co.m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds) { co.m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds; return; }
                if (y is Coroutine) { co.m_WaitFor = (Coroutine)y; return; }
                if (y is IEnumerator) { co.m_Stack.Push((IEnumerator)y); continue; }
                return;
            }
            co.m_Done = true;
        }

        static void RunCoroutines() {
            foreach (Coroutine co in s_Coroutines.ToArray()) {
                MonoBehaviour owner = co.m_Owner;
                if (co.m_Done || owner.m_Destroyed || !owner.m_Coroutines.Contains(co)) {
                    co.m_Done = true;
                    s_Coroutines.Remove(co);
                    owner.m_Coroutines.Remove(co);
                    continue;
                }
                if (co.m_LastFrame == Time.frameCount) continue;
                if (co.m_ResumeAt >= 0 && Time.time < co.m_ResumeAt - 1e-5f) continue;
                if (co.m_WaitFor != null && !co.m_WaitFor.m_Done) continue;
                co.m_ResumeAt = -1; co.m_WaitFor = null;
                Step(co);
            }
        }

        // ---------------------------------------------------------------- finding

        internal static GameObject Find(string name) {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in s_Objects) {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.FindChild(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        internal static GameObject[] FindAllWithTag(string tag) {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in s_Objects) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        // ---------------------------------------------------------------- destroy and instantiate

        internal static void Destroy(Object obj) {
            if ((object)obj != null && !s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj) {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null) {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                go.m_InScene = false;
                s_Objects.Remove(go);
                go.m_Destroyed = true;
                go.transform.m_Destroyed = true;
            } else if (obj is Component && !(obj is Transform)) {
                DestroyComponent((Component)obj);
                ((Component)obj).gameObject.m_Components.Remove((Component)obj);
            } else {
                obj.m_Destroyed = true;
            }
        }

        static void DestroyComponent(Component c) {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) {
                if (mb.m_Live) { mb.m_Live = false; Call(mb, "OnDisable", null); }
                if (mb.m_Awoken) Call(mb, "OnDestroy", null);
                mb.m_Coroutines.Clear();
                s_Behaviours.Remove(mb);
                s_PendingStart.Remove(mb);
            }
            if (!(c is Transform)) c.m_Destroyed = true;
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation) {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool wasLoading = s_Loading;
            s_Loading = true;
            GameObject copy;
            try {
                copy = CloneTree(source, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            } finally {
                s_Loading = wasLoading;
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            RefreshTree(copy);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map) {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components) {
                if (c is Transform) continue;
                map[c] = AddComponent(copy, c.GetType());
            }
            foreach (Transform child in source.transform) {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>Copies the fields Unity would serialize: public or [SerializeField], not [NonSerialized].</summary>
        internal static void CopyFields(object from, object to, Type type, Dictionary<object, object> map) {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null) continue;
                    object v = f.GetValue(from);
                    if (!IsSerializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(v, map));
                }
            }
        }

        static bool IsSerializable(Type t) {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t) && !t.IsAbstract;
        }

        static object CopyValue(object v, Dictionary<object, object> map) {
            if (v == null) return null;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            Type t = v.GetType();
            if (v is Object || t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (t.IsArray) {
                Array src = (Array)v, dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map), i);
                return dst;
            }
            if (v is IList && t.IsGenericType) {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v) dst.Add(CopyValue(o, map));
                return dst;
            }
            object copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, t, map);
            return copy;
        }

        // ---------------------------------------------------------------- the frame

        static void CallAll(string message) {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed && mb.gameObject.m_InScene) Call(mb, message, null);
        }

        static void RunStarts() {
            while (s_PendingStart.Count > 0) {
                MonoBehaviour[] batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour mb in batch) {
                    if (mb.m_Started || mb.m_Destroyed) continue;
                    if (!mb.m_Live) { continue; }
                    mb.m_Started = true;
                    Call(mb, "Start", null);
                }
            }
        }

        internal static void Frame() {
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            // Unity runs FixedUpdate and the physics step zero or more times a frame, on a fixed
            // timestep. Here both run exactly once a frame, advanced by the whole deltaTime, and
            // are skipped on a frame whose deltaTime is zero.
            if (Time.deltaTime > 0) {
                CallAll("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Input.MouseMessages();
            RunStarts();
            CallAll("Update");
            RunCoroutines();
            CallAll("LateUpdate");
            EndFrame();
        }

        internal static void EndFrame() {
            while (s_DestroyQueue.Count > 0) {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (s_PendingLevel != null) {
                string level = s_PendingLevel;
                s_PendingLevel = null;
                StandIn.Driver.LoadLevelNow(level);
            }
        }

        internal static void ClearScene() {
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_PendingStart.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            Physics.Reset();
        }
    }
}
