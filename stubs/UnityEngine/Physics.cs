// Stand-in for the Unity engine: plain 2D physics with box colliders, gravity, landing, contact
// messages and raycasts, written from what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Its velocity moves the object each physics step, with gravity; it lands on colliders that
    /// have no body.
    /// </summary>
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Unlike Unity, which resolves collisions on every side and against other bodies, this
        /// stub only lifts a falling body onto the top of a collider that has no body.
        /// </summary>
        public Vector2 velocity;
        public float gravityScale = 1;
        /// <summary>
        /// Unity uses freezeRotation to stop physics rotation; this stub never reads it.
        /// </summary>
        public bool freezeRotation;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    /// <summary>
    /// A box of size around its transform, moved by offset.
    /// </summary>
    public class Collider2D : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 min
        {
            get { return (Vector2)transform.position + offset - size * 0.5f; }
        }

        internal Vector2 max
        {
            get { return (Vector2)transform.position + offset + size * 0.5f; }
        }

        internal bool live
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        internal bool Overlaps(Collider2D other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        const float Gravity = -9.81f;
        internal static readonly HashSet<(Collider2D, Collider2D, bool)> contacts = new HashSet<(Collider2D, Collider2D, bool)>();

        /// <summary>
        /// The nearest live collider on the mask's layers (bit 1 << layer) along the ray within the
        /// distance; a ray that starts inside one hits it at once.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 dir = direction * (1 / length);
            RaycastHit2D nearest = new RaycastHit2D();
            float nearestT = float.MaxValue;
            foreach (Collider2D col in Colliders())
            {
                if ((layerMask & (1 << col.gameObject.layer)) == 0)
                {
                    continue;
                }
                float enter = 0;
                float exit = distance;
                Slab(origin.x, dir.x, col.min.x, col.max.x, ref enter, ref exit);
                Slab(origin.y, dir.y, col.min.y, col.max.y, ref enter, ref exit);
                if (enter <= exit && enter < nearestT)
                {
                    nearestT = enter;
                    nearest = new RaycastHit2D { collider = col, point = origin + dir * enter };
                }
            }
            return nearest;
        }

        static void Slab(float origin, float dir, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(dir) < 1e-6f)
            {
                if (origin < min || origin > max)
                {
                    exit = -1;
                }
                return;
            }
            float t1 = (min - origin) / dir;
            float t2 = (max - origin) / dir;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
        }

        static List<Collider2D> Colliders()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
            {
                // Only the first Collider2D of each object takes part here, whereas Unity uses all
                // of an object's colliders.
                if (go.GetComponent<Collider2D>() is Collider2D col && col.live)
                {
                    colliders.Add(col);
                }
            }
            return colliders;
        }

        /// <summary>
        /// Moves the bodies, lands them, then sends enter and exit messages for the pairs that
        /// began or stopped to overlap.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            List<Collider2D> colliders = Colliders();
            foreach (GameObject go in Engine.objects.FindAll(o => o.activeInHierarchy))
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null)
                {
                    continue;
                }
                Collider2D col = go.GetComponent<Collider2D>();
                float bottom = col == null ? 0 : col.min.y;
                body.velocity.y += Gravity * body.gravityScale * dt;
                body.position += body.velocity * dt;
                if (col == null || !col.live || col.isTrigger || body.velocity.y > 0)
                {
                    continue;
                }
                foreach (Collider2D ground in colliders)
                {
                    if (!ground.isTrigger && ground.GetComponent<Rigidbody2D>() == null && col.Overlaps(ground) && bottom >= ground.max.y - 0.01f)
                    {
                        body.position += new Vector2(0, ground.max.y - col.min.y);
                        body.velocity.y = 0;
                    }
                }
            }

            HashSet<(Collider2D, Collider2D, bool)> now = new HashSet<(Collider2D, Collider2D, bool)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
                    {
                        now.Add((a, b, a.isTrigger || b.isTrigger));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b, bool trigger) in now)
            {
                if (!contacts.Contains((a, b, trigger)))
                {
                    Engine.Send(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { collider = b });
                    Engine.Send(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { collider = a });
                }
            }
            // Only trigger pairs get exit messages here. Unity also sends OnCollisionExit2D, as
            // well as the Stay messages, which this stub never sends.
            foreach ((Collider2D a, Collider2D b, bool trigger) in contacts)
            {
                if (trigger && !now.Contains((a, b, true)))
                {
                    Engine.Send(a.gameObject, "OnTriggerExit2D", b);
                    Engine.Send(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}
