// Stand-in for Unity's plain 2D physics as this project calls it: box colliders (turned with their
// object), circle and polygon colliders (a polygon as its bounds), ray casts and point tests,
// Rigidbody2D with gravity, velocity and forces, and the trigger and collision messages sent each frame to both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>The built-in layers, then the project's own from 8 on, in the order first asked for.</summary>
        public static int NameToLayer(string name)
        {
            // A name that is not yet a layer is added here and its new index returned, unlike
            // Unity, which returns -1 for an undefined layer name.
            if (!layers.Contains(name)) layers.Add(name);
            return layers.IndexOf(name);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class MeshCollider : Collider { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

        /// <summary>The world bounds in x and y.</summary>
        public virtual Rect WorldRect()
        {
            return RectOf(new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, 0.5f) });
        }

        protected Rect RectOf(IEnumerable<Vector2> localPoints)
        {
            var pts = localPoints.Select(p => (Vector2)transform.TransformPoint(p + offset)).ToList();
            float minX = pts.Min(p => p.x), maxX = pts.Max(p => p.x), minY = pts.Min(p => p.y), maxY = pts.Max(p => p.y);
            return Rect.MinMaxRect(minX, minY, maxX, maxY);
        }

        public Bounds bounds
        {
            get
            {
                Rect r = WorldRect();
                return new Bounds(new Vector3(r.center.x, r.center.y, transform.position.z), new Vector3(r.width, r.height, 0f));
            }
        }

        /// <summary>The world corners of its outline, in order round it (a polygon as its bounds).</summary>
        public virtual Vector2[] Corners()
        {
            Rect r = WorldRect();
            return new[] { new Vector2(r.xMin, r.yMin), new Vector2(r.xMax, r.yMin), new Vector2(r.xMax, r.yMax), new Vector2(r.xMin, r.yMax) };
        }

        public virtual bool OverlapPoint(Vector2 p) { return WorldRect().Contains(p); }
        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>The box's corners in its own space, in order round it.</summary>
        Vector2[] LocalCorners()
        {
            Vector2 h = size / 2f;
            return new[] { new Vector2(-h.x, -h.y), new Vector2(h.x, -h.y), new Vector2(h.x, h.y), new Vector2(-h.x, h.y) };
        }

        public override Rect WorldRect() { return RectOf(LocalCorners()); }

        public override Vector2[] Corners() { return LocalCorners().Select(p => (Vector2)transform.TransformPoint(p + offset)).ToArray(); }

        public override bool OverlapPoint(Vector2 p) { return WorldRect().Contains(p) && !Physics2D.Apart(Corners(), new[] { p }, 1e-5f); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 Center { get { return transform.TransformPoint(offset); } }
        public float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        public override Rect WorldRect()
        {
            Vector2 c = Center;
            float r = WorldRadius;
            return new Rect(c.x - r, c.y - r, 2f * r, 2f * r);
        }
        public override bool OverlapPoint(Vector2 p) { return (p - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
        /// <summary>
        /// A polygon counts only as its world bounds in this stub, for overlaps, point tests and
        /// ray casts alike, unlike Unity, which uses the polygon's actual shape.
        /// </summary>
        public override Rect WorldRect() { return RectOf(points); }
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        /// <summary>
        /// Drag is stored but Step never applies it, unlike Unity, where linear drag slows the body
        /// each step.
        /// </summary>
        public float drag;
        public bool freezeRotation;
        public RigidbodyConstraints2D constraints;
        public bool simulated = true;

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        public float rotation { get { return transform.eulerAngles.z; } set { transform.eulerAngles = new Vector3(0f, 0f, value); } }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
        }
        public void AddRelativeForce(Vector2 force, ForceMode2D mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }
        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic || freezeRotation) return;
            // Torque is divided by mass in this stub, unlike Unity, which divides it by the body's
            // rotational inertia.
            angularVelocity += torque / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) * Mathf.Rad2Deg;
        }
        /// <summary>
        /// The body jumps to the position at once here, unlike Unity, which moves it there during
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector2 p) { position = p; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody2D rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        public const int DefaultRaycastLayers = -5;
        static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (var g in Host.AllObjects())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (var c in g.GetComponents<Collider2D>()) if (c.Live) yield return c;
            }
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return RaycastAll(origin, direction, distance, layerMask).FirstOrDefault();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) { return RaycastAll(origin, direction, float.PositiveInfinity); }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) { return RaycastAll(origin, direction, distance, DefaultRaycastLayers); }
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 dir = direction.sqrMagnitude > 0f ? direction.normalized : Vector2.zero;
            foreach (var c in Colliders(layerMask))
            {
                float d;
                if (c.OverlapPoint(origin)) d = 0f;
                else if (dir == Vector2.zero || !Enter(c, origin, dir, out d) || d > distance) continue;
                hits.Add(new RaycastHit2D { collider = c, distance = d, point = origin + dir * d });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool Enter(Collider2D c, Vector2 o, Vector2 dir, out float d)
        {
            d = 0f;
            if (c is CircleCollider2D circle)
            {
                Vector2 m = o - circle.Center;
                float r = circle.WorldRadius, b = Vector2.Dot(m, dir), cc = m.sqrMagnitude - r * r;
                if (cc > 0f && b > 0f) return false;
                float disc = b * b - cc;
                if (disc < 0f) return false;
                d = Mathf.Max(0f, -b - Mathf.Sqrt(disc));
                return true;
            }
            // Boxes, polygons and every other non-circle are hit at their axis-aligned world
            // bounds here, so a turned box can be hit where Unity, which casts against the real
            // shape, would miss it or hit it later.
            Rect rect = c.WorldRect();
            float tMin = 0f, tMax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = o[axis], da = dir[axis], lo = axis == 0 ? rect.xMin : rect.yMin, hi = axis == 0 ? rect.xMax : rect.yMax;
                if (Mathf.Abs(da) < 1e-8f) { if (oa < lo || oa > hi) return false; continue; }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
                tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
                if (tMin > tMax) return false;
            }
            d = tMin;
            return true;
        }

        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, DefaultRaycastLayers); }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask) { return Colliders(layerMask).FirstOrDefault(c => c.OverlapPoint(point)); }

        /// <summary>The two overlap, or come closer than skin.</summary>
        internal static bool Overlap(Collider2D a, Collider2D b, float skin = 0f)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return (ca.Center - cb.Center).magnitude < ca.WorldRadius + cb.WorldRadius + skin;
            if (a is CircleCollider2D || b is CircleCollider2D)
            {
                var circle = (CircleCollider2D)(a is CircleCollider2D ? a : b);
                Vector2[] outline = (a is CircleCollider2D ? b : a).Corners();
                Vector2 c = circle.Center;
                if (!Apart(outline, new[] { c }, 0f)) return true;
                for (int i = 0; i < outline.Length; i++)
                {
                    Vector2 p = outline[i], edge = outline[(i + 1) % outline.Length] - p;
                    float t = edge.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(c - p, edge) / edge.sqrMagnitude) : 0f;
                    if ((p + edge * t - c).magnitude < circle.WorldRadius + skin) return true;
                }
                return false;
            }
            Rect ra = a.WorldRect(), rb = b.WorldRect();
            return ra.xMin < rb.xMax + skin && rb.xMin < ra.xMax + skin && ra.yMin < rb.yMax + skin && rb.yMin < ra.yMax + skin
                && !Apart(a.Corners(), b.Corners(), skin);
        }

        /// <summary>A line parts the two convex outlines by skin or more (the separating-axis test over the edges of both).</summary>
        internal static bool Apart(Vector2[] a, Vector2[] b, float skin)
        {
            foreach (var outline in new[] { a, b })
                for (int i = 0; i < outline.Length; i++)
                {
                    Vector2 edge = outline[(i + 1) % outline.Length] - outline[i];
                    if (edge.sqrMagnitude < 1e-12f) continue;
                    Vector2 axis = new Vector2(-edge.y, edge.x).normalized;
                    float minA = a.Min(p => Vector2.Dot(p, axis)), maxA = a.Max(p => Vector2.Dot(p, axis));
                    float minB = b.Min(p => Vector2.Dot(p, axis)), maxB = b.Max(p => Vector2.Dot(p, axis));
                    if (!(minA < maxB + skin && minB < maxA + skin)) return true;
                }
            return false;
        }

        static bool Solid(Collider2D c) { return !c.isTrigger; }

        /// <summary>One fixed step: bodies move, a dynamic body that touches a solid collider stops, then the messages.</summary>
        internal static void Step(float dt)
        {
            var all = Colliders(-1).ToList();
            foreach (var g in Host.AllObjects())
            {
                if (!g.activeInHierarchy) continue;
                var body = g.GetComponent<Rigidbody2D>();
                if (body == null || !body.simulated || body.bodyType == RigidbodyType2D.Static) continue;
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity += gravity * body.gravityScale * dt;
                if (body.velocity == Vector2.zero && body.angularVelocity == 0f) continue;
                Vector3 before = g.transform.position;
                Vector2 v = body.velocity;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0f;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0f;
                g.transform.position = before + (Vector3)(v * dt);
                if (!body.freezeRotation && (body.constraints & RigidbodyConstraints2D.FreezeRotation) == 0 && body.angularVelocity != 0f)
                    g.transform.Rotate(0f, 0f, body.angularVelocity * dt);
                if (body.bodyType != RigidbodyType2D.Dynamic) continue;
                var own = g.GetComponentsInChildren<Collider2D>().Where(c => c.Live && Solid(c)).ToList();
                bool blocked = own.Any(mine => all.Any(other => Solid(other) && other.attachedRigidbody != body && Overlap(mine, other)));
                // A blocked dynamic body is only put back where it was and its velocity zeroed,
                // with no bounce, friction or sliding, unlike Unity, which pushes the colliders
                // apart and responds by its physics materials.
                if (blocked)
                {
                    g.transform.position = before;
                    body.velocity = Vector2.zero;
                }
            }
            SendContacts(all);
        }

        static bool Touching(Collider2D a, Collider2D b)
        {
            if (!a.Live || !b.Live) return false;
            return Overlap(a, b, a.isTrigger || b.isTrigger ? 0f : 0.02f);
        }

        static void SendContacts(List<Collider2D> all)
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ba = a.attachedRigidbody, bb = b.attachedRigidbody;
                    if (ba == null && bb == null || ba != null && ba == bb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !(ba != null && ba.bodyType == RigidbodyType2D.Dynamic) && !(bb != null && bb.bodyType == RigidbodyType2D.Dynamic)) continue;
                    if (Touching(a, b)) now.Add((a, b));
                }
            foreach (var pair in now)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                bool stay = contacts.ContainsKey(pair);
                contacts[pair] = trigger;
                Send(pair.Item1, pair.Item2, trigger, stay ? "Stay2D" : "Enter2D");
            }
            foreach (var pair in contacts.Keys.ToList())
            {
                if (now.Contains(pair)) continue;
                bool trigger = contacts[pair];
                contacts.Remove(pair);
                Send(pair.Item1, pair.Item2, trigger, "Exit2D");
            }
        }

        static void Send(Collider2D a, Collider2D b, bool trigger, string suffix)
        {
            if (trigger)
            {
                SendTo(a, "OnTrigger" + suffix, b);
                SendTo(b, "OnTrigger" + suffix, a);
            }
            else
            {
                SendTo(a, "OnCollision" + suffix, new Collision2D { collider = b, otherCollider = a });
                SendTo(b, "OnCollision" + suffix, new Collision2D { collider = a, otherCollider = b });
            }
        }

        static void SendTo(Collider2D target, string message, object arg)
        {
            if (target.destroyed) return;
            // Disabled behaviours get no message in this stub, unlike Unity, which sends trigger
            // and collision messages to disabled MonoBehaviours too.
            foreach (var m in target.gameObject.GetComponents<MonoBehaviour>())
                if (m.isActiveAndEnabled && !m.destroyed) Host.Call(m, message, new[] { arg });
        }

        internal static void Reset() { contacts.Clear(); }
    }
}
