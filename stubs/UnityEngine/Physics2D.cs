// Stand-in for the Unity engine (not rebuilt; see design.md): 2D physics with axis-aligned box
// colliders, bodies that fall under gravity and stop against solid colliders, overlap and box-cast
// queries, and OnCollisionEnter2D when a contact begins.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>World box, or null when the collider takes no part (disabled, inactive, zero size).</summary>
        internal virtual Box? box { get { return null; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        internal override Box? box
        {
            get
            {
                if (destroyed || !enabled || !gameObject.activeInHierarchy) return null;
                Vector3 s = transform.lossyScale;
                float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
                if (w == 0 || h == 0) return null;
                Vector3 p = transform.position;
                return new Box(p.x + offset.x * s.x, p.y + offset.y * s.y, w, h);
            }
        }
    }

    /// <summary>Only a shape for the camera confiner; takes no part in physics.</summary>
    public class PolygonCollider2D : Collider2D { }

    internal struct Box
    {
        public float minX, minY, maxX, maxY;
        public Box(float cx, float cy, float w, float h) { minX = cx - w / 2; maxX = cx + w / 2; minY = cy - h / 2; maxY = cy + h / 2; }
        public Box Moved(float dx, float dy) { Box b = this; b.minX += dx; b.maxX += dx; b.minY += dy; b.maxY += dy; return b; }
        public bool Overlaps(Box o, float margin = 0) { return minX < o.maxX - margin && o.minX < maxX - margin && minY < o.maxY - margin && o.minY < maxY - margin; }
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
        internal readonly HashSet<Collider2D> contacts = new HashSet<Collider2D>();
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// A fixed downward magnitude here, whereas Unity's Physics2D.gravity is a settable
        /// Vector2.
        /// </summary>
        public const float gravity = 9.81f;

        static IEnumerable<(Collider2D c, Box b)> Colliders(int layerMask)
        {
            foreach (Component c in Engine.components.ToArray())
                if (c is Collider2D col && (layerMask & 1 << col.gameObject.layer) != 0 && col.box is Box b) yield return (col, b);
        }

        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = -1)
        {
            // The angle is ignored here and in BoxCast, so boxes never rotate, while Unity rotates
            // the query box by it.
            Box area = new Box(point.x, point.y, size.x, size.y);
            List<Collider2D> hits = new List<Collider2D>();
            foreach (var (c, b) in Colliders(layerMask)) if (area.Overlaps(b)) hits.Add(c);
            return hits.ToArray();
        }

        /// <summary>The first collider the box meets when swept along direction; one it already overlaps counts at 0.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Box a = new Box(origin.x, origin.y, size.x, size.y);
            Vector2 d = direction / direction.magnitude;
            RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
            foreach (var (c, b) in Colliders(layerMask))
            {
                float enter = 0, exit = distance;
                if (!Slab(a.minX, a.maxX, b.minX, b.maxX, d.x, ref enter, ref exit) || !Slab(a.minY, a.maxY, b.minY, b.maxY, d.y, ref enter, ref exit)) continue;
                if (enter < best.distance) best = new RaycastHit2D { collider = c, distance = enter };
            }
            return best.collider == null ? new RaycastHit2D() : best;
        }

        static bool Slab(float aMin, float aMax, float bMin, float bMax, float d, ref float enter, ref float exit)
        {
            if (d == 0) return aMin < bMax && bMin < aMax;
            float t1 = (bMin - aMax) / d, t2 = (bMax - aMin) / d;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter < exit;
        }

        /// <summary>One step: gravity, then each body moves by its velocity, x then y, stopping against solid colliders it doesn't already overlap.</summary>
        internal static void Simulate(float dt)
        {
            foreach (Component comp in Engine.components.ToArray())
            {
                if (!(comp is Rigidbody2D rb) || rb.destroyed || !rb.gameObject.activeInHierarchy) continue;
                bool freezeX = (rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0;
                bool freezeY = (rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0;
                rb.velocity.y -= gravity * rb.gravityScale * dt;
                if (freezeX) rb.velocity.x = 0;
                if (freezeY) rb.velocity.y = 0;
                Collider2D mine = null;
                Box? own = null;
                // Only the first solid, enabled collider on the body's own object moves with it,
                // while Unity uses all colliders attached to the body.
                foreach (Component c in rb.gameObject.components) if (c is Collider2D col && !col.isTrigger && col.box is Box b) { mine = col; own = b; break; }
                HashSet<Collider2D> touching = new HashSet<Collider2D>();
                float dx = rb.velocity.x * dt, dy = rb.velocity.y * dt;
                if (own is Box box)
                {
                    List<(Collider2D, Box)> solids = new List<(Collider2D, Box)>();
                    foreach (var (c, b) in Colliders(-1))
                        if (!c.isTrigger && !IsWithin(c.transform, rb.transform) && !box.Overlaps(b, Margin)) solids.Add((c, b));
                    float wantedX = dx, wantedY = dy;
                    dx = Sweep(box, dx, true, solids, touching);
                    if (dx != wantedX) rb.velocity.x = 0;
                    dy = Sweep(box.Moved(dx, 0), dy, false, solids, touching);
                    if (dy != wantedY) rb.velocity = wantedY < 0 ? Vector2.zero : new Vector2(rb.velocity.x, 0);
                }
                rb.transform.position += new Vector3(dx, dy, 0);
                // Only OnCollisionEnter2D is sent. Triggers get no OnTriggerEnter2D, and there is
                // no Stay or Exit message, all of which Unity sends.
                foreach (Collider2D other in touching)
                {
                    if (rb.contacts.Contains(other)) continue;
                    Engine.Send(rb.gameObject, "OnCollisionEnter2D", new Collision2D { collider = other });
                    Engine.Send(other.gameObject, "OnCollisionEnter2D", new Collision2D { collider = mine });
                }
                rb.contacts.Clear();
                rb.contacts.UnionWith(touching);
            }
        }

        const float Margin = 1e-4f;

        static float Sweep(Box box, float delta, bool alongX, List<(Collider2D c, Box b)> solids, HashSet<Collider2D> touching)
        {
            if (delta == 0) return 0;
            Box moved = box.Moved(alongX ? delta : 0, alongX ? 0 : delta);
            List<(Collider2D, float)> blocking = new List<(Collider2D, float)>();
            float allowed = delta;
            foreach (var (c, b) in solids)
            {
                if (!moved.Overlaps(b, Margin)) continue;
                float room = alongX ? (delta > 0 ? b.minX - box.maxX : b.maxX - box.minX) : (delta > 0 ? b.minY - box.maxY : b.maxY - box.minY);
                room = delta > 0 ? Math.Max(0, room) : Math.Min(0, room);
                blocking.Add((c, room));
                allowed = delta > 0 ? Math.Min(allowed, room) : Math.Max(allowed, room);
            }
            foreach (var (c, room) in blocking) if (Math.Abs(room - allowed) < Margin) touching.Add(c);
            return allowed;
        }

        static bool IsWithin(Transform t, Transform root)
        {
            for (; t != null; t = t.parent) if (t == root) return true;
            return false;
        }
    }
}
