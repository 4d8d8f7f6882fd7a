// Stand-in for the Unity engine, not Unity's own code: colliders as axis-aligned boxes, rays against them,
// rigidbodies moved by their velocity (mass 1; no gravity, drag or collision response), and the trigger and
// collision messages of overlapping colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public struct Bounds {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size) {
            this.center = center;
            this.size = size;
        }
        public Vector3 extents { get { return size * 0.5f; } }

        internal bool Intersects(Bounds other) {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(Axis(center, i) - Axis(other.center, i)) >= Axis(extents, i) + Axis(other.extents, i))
                    return false;
            return true;
        }
        internal bool Contains(Vector3 point) {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(Axis(point, i) - Axis(center, i)) >= Axis(extents, i))
                    return false;
            return true;
        }
        // Where a ray enters the box, by the slab test; false if it misses.
        internal bool IntersectRay(Vector3 origin, Vector3 direction, out float distance) {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++) {
                float o = Axis(origin, i) - Axis(center, i), d = Axis(direction, i), e = Axis(extents, i);
                if (d == 0 && Math.Abs(o) > e)
                    far = -1;
                else if (d != 0) {
                    float a = (-e - o) / d, b = (e - o) / d;
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
            }
            distance = near;
            return near <= far;
        }
        static float Axis(Vector3 v, int i) {
            return i == 0 ? v.x : i == 1 ? v.y : v.z;
        }
    }

    public abstract class Collider : Component {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public override Bounds bounds {
            get { return new Bounds(transform.position + Vector3.Scale(center, transform.localScale), Vector3.Scale(size, transform.localScale)); }
        }
    }

    /// <summary>
    /// Radius 0.5 and height 2 along y, bounded by its box.
    /// </summary>
    public class CapsuleCollider : Collider {
        public override Bounds bounds {
            get { return new Bounds(transform.position, Vector3.Scale(new Vector3(1, 2, 1), transform.localScale)); }
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public void AddForce(Vector3 force) {
            velocity = velocity + force * Time.deltaTime;
        }
    }

    /// <summary>
    /// A contact, as OnCollisionStay receives it; the scripts read nothing of it.
    /// </summary>
    public class Collision {
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public static class LayerMask {
        // The engine's built-in layers and this project's "Death" layer at 8.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Death" };

        public static int NameToLayer(string layerName) {
            return Array.IndexOf(names, layerName);
        }
    }

    public static class Physics {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) {
            return RaycastAll(origin, direction, distance, ~0).Length > 0;
        }
        /// <summary>
        /// Every collider on the mask's layers that the ray enters within the distance; one that holds the
        /// origin is not hit.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask) {
            Vector3 d = direction * (1 / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
            float hit = 0;
            return Engine.Active<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && !c.bounds.Contains(origin)
                && c.bounds.IntersectRay(origin, d, out hit) && hit <= distance)
                .Select(c => new RaycastHit { collider = c }).ToArray();
        }
        internal static void Reset() {
            touching.Clear();
        }
        /// <summary>
        /// Moves the rigidbodies, then messages each overlapping pair of colliders of which one has a rigidbody.
        /// </summary>
        internal static void Step() {
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            Collider[] all = Engine.Active<Collider>().Where(c => !c.gameObject.dying).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++) {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || a.rigidbody == null && b.rigidbody == null || !a.bounds.Intersects(b.bounds))
                        continue;
                    now.Add((a, b));
                    if (a.isTrigger || b.isTrigger) {
                        if (!touching.Contains((a, b))) {
                            Send(a, "OnTriggerEnter", b);
                            Send(b, "OnTriggerEnter", a);
                        }
                        Send(a, "OnTriggerStay", b);
                        Send(b, "OnTriggerStay", a);
                    } else {
                        Send(a, "OnCollisionStay", new Collision());
                        Send(b, "OnCollisionStay", new Collision());
                    }
                }
            touching = now;
        }
        static void Send(Collider to, string message, object arg) {
            if (!to.gameObject.dying)
                Engine.Send(to.gameObject, message, arg);
        }
    }
}
