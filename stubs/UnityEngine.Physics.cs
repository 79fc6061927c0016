// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody, Physics.Raycast, layers and
// trigger messages. Not Unity's code: every collider is a sphere around its object, bodies move by
// their velocity (no gravity, no collisions), and triggers fire where spheres overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public float radius { get; set; } = 0.5f;

        // The nearest Rigidbody on this object or above it.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parentT)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class SphereCollider : Collider { }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            float dt = Time.fixedDeltaTime;  // a mass of 1
            return mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? f : f * dt;
        }

        // Pushes away from the explosion, falling off linearly to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius,
            float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 d = transform.position - from;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            Vector3 dir = dist > 1e-5f ? d / dist : Vector3.up;
            AddForce(dir * explosionForce * falloff, mode);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, and the game's from 8 up.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Shootable" };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        // Overlapping pairs (trigger involved) from the last fixed step, in the order they began.
        static readonly List<(Collider, Collider)> pairs = new List<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Cast(ray.origin, ray.direction, maxDistance, layerMask, out hitInfo);

        // The nearest enabled collider (triggers included, as Unity's default) on an active object in
        // the layer mask whose sphere the ray enters within range; a ray starting inside a sphere
        // does not hit it.
        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
        {
            hit = default;
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = float.PositiveInfinity;
            foreach (var c in World.colliders)
            {
                if (!c.Live || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 oc = c.transform.position - origin;
                float along = Vector3.Dot(oc, d), r = c.radius;
                float miss2 = oc.sqrMagnitude - along * along;
                if (miss2 > r * r) continue;
                float t = along - (float)Math.Sqrt(r * r - miss2);
                if (t < 0f || t > maxDistance || t >= best) continue;
                best = t;
                Vector3 p = origin + d * t;
                hit = new RaycastHit { collider = c, point = p, distance = t, normal = (p - c.transform.position).normalized };
            }
            return hit.collider != null;
        }

        // The project's layer collision matrix: pairs of layers whose colliders never meet.
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = layer1 < layer2 ? (layer1, layer2) : (layer2, layer1);
            if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) =>
            ignoredLayers.Contains(layer1 < layer2 ? (layer1, layer2) : (layer2, layer1));

        internal static void ClearPairs() { pairs.Clear(); ignoredLayers.Clear(); }

        // One fixed step: bodies move, then trigger messages go out.
        internal static void Simulate(float dt)
        {
            foreach (var rb in World.bodies.ToArray())
            {
                if (rb.destroyed || !rb.gameObject.activeInHierarchy) continue;
                if (rb.velocity != Vector3.zero) rb.transform.position += rb.velocity * dt;
            }

            var live = new List<Collider>();
            foreach (var c in World.colliders) if (c.Live) live.Add(c);
            var now = new HashSet<(Collider, Collider)>();
            var order = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    var ra = a.attachedRigidbody;
                    if (ra != null && ReferenceEquals(ra, b.attachedRigidbody)) continue;  // parts of one body
                    float r = a.radius + b.radius;
                    if ((a.transform.position - b.transform.position).sqrMagnitude > r * r) continue;
                    var key = a.id < b.id ? (a, b) : (b, a);
                    now.Add(key);
                    order.Add(key);
                }

            var before = new HashSet<(Collider, Collider)>(pairs);
            var ended = new List<(Collider, Collider)>();
            foreach (var p in pairs) if (!now.Contains(p)) ended.Add(p);
            pairs.Clear();
            foreach (var p in before) if (now.Contains(p)) pairs.Add(p);
            foreach (var p in order) if (!before.Contains(p)) pairs.Add(p);

            // A pair that ends because a collider was disabled, deactivated or destroyed gets no Exit.
            foreach (var (a, b) in ended) if (a.Live && b.Live) Tell(a, b, "OnTriggerExit");
            foreach (var p in pairs.ToArray()) Tell(p.Item1, p.Item2, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
        }

        static void Tell(Collider a, Collider b, string message)
        {
            Deliver(a, b, message);
            Deliver(b, a, message);
        }

        // To every script on the collider's object (enabled or not, as in Unity), and on its body's
        // object when that is another one.
        static void Deliver(Collider self, Collider other, string message)
        {
            if (self.destroyed) return;
            var go = self.gameObject;
            var rb = self.attachedRigidbody;
            foreach (var target in rb != null && !ReferenceEquals(rb.gameObject, go) ? new[] { go, rb.gameObject } : new[] { go })
                foreach (var c in target.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && target.activeInHierarchy) World.Send(mb, message, other);
        }
    }
}
