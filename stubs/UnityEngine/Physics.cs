// Stand-in for the Unity engine's physics: not a physics engine. Rigidbodies move by their velocity
// (no gravity); box and sphere colliders are tested for overlap each step as axis-aligned volumes;
// OnTriggerEnter/Stay/Exit and OnCollisionEnter are sent as Unity sends them, contact pairs in
// creation order; a moving body is put back out of what it runs into.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public bool isKinematic;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Velocity changes at once, so it can be read back straight away. Unity instead holds
        /// added forces until its next physics step, and only then does velocity reflect them.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) {
            if (isKinematic) return;
            switch (mode) {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        /// <summary>
        /// The upwardsModifier argument is ignored here. Unity uses it to apply the force as if the
        /// explosion sat lower, which adds an upward lift.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier) {
            Vector3 d = transform.position - position;
            float dist = d.magnitude;
            if (radius > 0 && dist > radius) return;
            float falloff = radius > 0 ? 1f - dist / radius : 1f;
            AddForce(d.normalized * force * falloff, ForceMode.Force);
        }
    }

    public class Collider : Component {
        [SerializeField] bool m_Enabled = true;
        public bool isTrigger;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
        internal virtual bool IsSphere(out Vector3 c, out float r) { c = Vector3.zero; r = 0; return false; }
    }

    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void Bounds(out Vector3 min, out Vector3 max) {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue); max = -min;
            for (int i = 0; i < 8; i++) {
                Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
    }

    public class SphereCollider : Collider {
        public Vector3 center;
        public float radius = 0.5f;
        internal override bool IsSphere(out Vector3 c, out float r) {
            Vector3 s = transform.lossyScale;
            c = transform.TransformPoint(center);
            r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return true;
        }
        internal override void Bounds(out Vector3 min, out Vector3 max) {
            Vector3 c; float r;
            IsSphere(out c, out r);
            min = c - Vector3.one * r; max = c + Vector3.one * r;
        }
    }

    /// <summary>
    /// This holds only the other object and its collider. Unity's Collision also carries contact
    /// points, relative velocity and impulse, which scripts cannot read here.
    /// </summary>
    public class Collision {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics {
        static HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { s_Touching.Clear(); }

        static List<Collider> LiveColliders() {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.s_Objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_Components)
                        if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
            return list;
        }

        static bool Overlap(Collider a, Collider b) {
            Vector3 ca, cb; float ra, rb;
            bool sa = a.IsSphere(out ca, out ra), sb = b.IsSphere(out cb, out rb);
            if (sa && sb) return (ca - cb).sqrMagnitude < (ra + rb) * (ra + rb);
            if (sa) return SphereBox(ca, ra, b);
            if (sb) return SphereBox(cb, rb, a);
            Vector3 amin, amax, bmin, bmax;
            a.Bounds(out amin, out amax); b.Bounds(out bmin, out bmax);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        static bool SphereBox(Vector3 c, float r, Collider box) {
            Vector3 min, max;
            box.Bounds(out min, out max);
            Vector3 p = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
            return (p - c).sqrMagnitude < r * r;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) {
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in LiveColliders()) {
                Vector3 cc; float r;
                if (c.IsSphere(out cc, out r) ? (cc - position).sqrMagnitude < (r + radius) * (r + radius) : SphereBox(position, radius, c))
                    hits.Add(c);
            }
            return hits.ToArray();
        }

        /// <summary>The collider a ray straight down at this point meets: solid ones before triggers, then the highest.</summary>
        internal static Collider TopColliderAt(Vector3 point) {
            Collider best = null; float bestTop = float.MinValue;
            foreach (Collider c in LiveColliders()) {
                Vector3 min, max;
                c.Bounds(out min, out max);
                if (point.x < min.x || point.x > max.x || point.z < min.z || point.z > max.z) continue;
                float top = max.y - (c.isTrigger ? 1e6f : 0);
                if (top > bestTop) { best = c; bestTop = top; }
            }
            return best;
        }

        static void Send(Collider to, string message, object arg) {
            to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            Rigidbody body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject)
                body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        internal static void Step(float dt) {
            foreach (GameObject go in Engine.s_Objects.ToArray()) {
                if (!go.activeInHierarchy) continue;
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic) continue;
                // Velocity alone moves the body. angularVelocity is kept but never turns it,
                // whereas Unity rotates a non-kinematic body by it every physics step.
                go.transform.position += body.velocity * dt;
                if (body.drag > 0) body.velocity *= 1f / (1f + body.drag * dt);
            }

            List<Collider> live = LiveColliders();
            List<(Collider, Vector3, Vector3)> boxes = new List<(Collider, Vector3, Vector3)>();
            foreach (Collider c in live) {
                Vector3 min, max;
                c.Bounds(out min, out max);
                boxes.Add((c, min, max));
            }
            boxes.Sort((p, q) => p.Item2.x.CompareTo(q.Item2.x));
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count && boxes[j].Item2.x <= boxes[i].Item3.x; j++) {
                    // Bounds apart in y or z cannot overlap: skipped before the costlier checks.
                    if (boxes[j].Item2.y >= boxes[i].Item3.y || boxes[i].Item2.y >= boxes[j].Item3.y || boxes[j].Item2.z >= boxes[i].Item3.z || boxes[i].Item2.z >= boxes[j].Item3.z) continue;
                    Collider a = boxes[i].Item1, b = boxes[j].Item1;
                    if (a.gameObject == b.gameObject) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null) continue;
                    if (ra != null && ra == rb) continue;
                    if (!Overlap(a, b)) continue;
                    if (!a.isTrigger && !b.isTrigger && (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
                    now.Add(a.m_InstanceID < b.m_InstanceID ? (a, b) : (b, a));
                }
            }

            foreach ((Collider a, Collider b) in InOrder(now)) {
                bool trigger = a.isTrigger || b.isTrigger;
                bool entering = !s_Touching.Contains((a, b));
                if (trigger) {
                    string msg = entering ? "OnTriggerEnter" : "OnTriggerStay";
                    if (a.gameObject && b.gameObject) { Send(a, msg, b); Send(b, msg, a); }
                } else {
                    PushApart(a, b);
                    // Solid pairs get only OnCollisionEnter. Unity also sends OnCollisionStay
                    // while they touch and OnCollisionExit when they part, and this stub never
                    // sends either.
                    if (entering && a.gameObject && b.gameObject) {
                        Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                        Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                    }
                }
            }
            foreach ((Collider a, Collider b) in InOrder(s_Touching)) {
                if (now.Contains((a, b)) || !a.gameObject || !b.gameObject) continue;
                if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
            }
            s_Touching = now;
        }

        static List<(Collider, Collider)> InOrder(HashSet<(Collider, Collider)> pairs) {
            List<(Collider, Collider)> list = new List<(Collider, Collider)>(pairs);
            list.Sort((p, q) => (p.Item1.m_InstanceID, p.Item2.m_InstanceID).CompareTo((q.Item1.m_InstanceID, q.Item2.m_InstanceID)));
            return list;
        }

        /// <summary>Moves two solids apart along the axis they overlap least on: a free body out of
        /// one with no free body, two free bodies each by the other's share of their mass, which
        /// then move on together along that axis.</summary>
        static void PushApart(Collider a, Collider b) {
            Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            bool freeA = ra != null && !ra.isKinematic, freeB = rb != null && !rb.isKinematic;
            if (!freeA && !freeB) return;
            Vector3 amin, amax, bmin, bmax;
            a.Bounds(out amin, out amax); b.Bounds(out bmin, out bmax);
            float[] lo = { amax.x - bmin.x, amax.y - bmin.y, amax.z - bmin.z }, hi = { bmax.x - amin.x, bmax.y - amin.y, bmax.z - amin.z };
            int axis = 0;
            for (int i = 1; i < 3; i++) if (Math.Min(lo[i], hi[i]) < Math.Min(lo[axis], hi[axis])) axis = i;
            Vector3 n = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (lo[axis] < hi[axis] ? -1 : 1);
            float depth = Math.Min(lo[axis], hi[axis]);
            float shareA = freeA && freeB ? rb.mass / (ra.mass + rb.mass) : freeA ? 1 : 0;
            float va = freeA ? Vector3.Dot(ra.velocity, n) : 0, vb = freeB ? Vector3.Dot(rb.velocity, n) : 0;
            float v = freeA && freeB ? (ra.mass * va + rb.mass * vb) / (ra.mass + rb.mass) : 0;
            if (freeA) { ra.transform.position += n * depth * shareA; ra.velocity += n * (v - va); }
            if (freeB) { rb.transform.position -= n * depth * (1 - shareA); rb.velocity += n * (v - vb); }
        }
    }
}
