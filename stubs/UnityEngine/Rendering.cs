// Stand-in for the Unity engine's rendering, sound and animation components. Nothing is drawn or
// heard: each keeps the state the scripts set (Renderer.enabled, materials, Animator parameters,
// AudioSource play state, particle emission, GUIText.text) so it can be read back, and a sound
// that starts prints its name.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Material : Object {
        public Color color = Color.white;
    }

    public class Mesh : Object { }

    public class MeshFilter : Component {
        public Mesh mesh;
    }

    public class Renderer : Component {
        [SerializeField] bool m_Enabled = true;
        /// <summary>
        /// This is a plain field, so renderers given the same Material share its colour changes.
        /// Unity's material getter gives each renderer its own copy the first time it is read.
        /// </summary>
        public Material material;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement {
        public string text = "";
    }

    /// <summary>A camera that looks straight down: screen points map to the ground around its x and z.</summary>
    public class Camera : Behaviour {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main {
            get {
                foreach (GameObject go in Engine.s_Objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy) {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float UnitsPerPixel() {
            float h = transform.position.y > 1f ? transform.position.y : 20f;
            float view = orthographic ? 2f * orthographicSize : 2f * h * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return view / Screen.height;
        }

        public Vector3 WorldToScreenPoint(Vector3 p) {
            float k = UnitsPerPixel();
            Vector3 c = transform.position;
            return new Vector3(Screen.width * 0.5f + (p.x - c.x) / k, Screen.height * 0.5f + (p.z - c.z) / k, c.y - p.y);
        }

        public Ray ScreenPointToRay(Vector3 s) {
            float k = UnitsPerPixel();
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (s.x - Screen.width * 0.5f) * k, c.y, c.z + (s.y - Screen.height * 0.5f) * k), new Vector3(0, -1, 0));
        }
    }

    public class Animator : Behaviour {
        public float speed = 1f;
        /// <summary>The state last played or cross-faded to (the stand-in's own readback).</summary>
        public string currentState = "";
        [NonSerialized] Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_Bools[name] = value; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void Play(string state) { currentState = state; }
        /// <summary>
        /// transitionDuration is ignored and the state switches at once. Unity blends from the
        /// current state over that duration.
        /// </summary>
        public void CrossFade(string state, float transitionDuration) { currentState = state; }
    }

    public class AudioClip : Object {
        public float length = 1f;
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [NonSerialized] bool m_Playing;
        [NonSerialized] float m_StartedAt;

        string SoundName { get { return clip ? clip.name : gameObject.name; } }
        public bool isPlaying {
            get { return m_Playing && (loop || Time.time - m_StartedAt < (clip ? clip.length : 1f)); }
        }
        public void Play() {
            m_Playing = true;
            m_StartedAt = Time.time;
            StandIn.Driver.Print(string.Format("[sound] {0}{1} (volume {2:0.##})", SoundName, loop ? ", looped" : "", volume));
        }
        public void Stop() {
            if (isPlaying) StandIn.Driver.Print("[sound] " + SoundName + " stops");
            m_Playing = false;
        }
        /// <summary>
        /// The position argument is ignored. Unity plays the clip from a temporary source placed at
        /// that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
            StandIn.Driver.Print(string.Format("[sound] {0} (volume {1:0.##})", clip ? clip.name : "?", volume));
        }
    }

    public class ParticleSystem : Component {
        public bool enableEmission = true;
        public float startSize = 1f;
        public Color startColor = Color.white;
        /// <summary>Particles emitted by Emit (the stand-in's own readback).</summary>
        public int emitted;
        [NonSerialized] bool m_Playing;

        public bool isPlaying { get { return m_Playing; } }
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void Clear() { emitted = 0; }
        public void Emit(int count) { emitted += count; }
    }
}
