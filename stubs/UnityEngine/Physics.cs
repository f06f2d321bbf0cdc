// Stand-in for the Unity engine (not Unity's code): bodies under gravity, box colliders, floors,
// trigger enter/exit messages and raycasts, stepped once a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        /// <summary>Mass 1: an impulse adds to the velocity at once, a force over this frame's time.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    /// <summary>An axis-aligned box of size around the object's position plus offset.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        /// <summary>
        /// The box ignores the transform's scale and rotation, unlike Unity's BoxCollider2D, whose
        /// box grows with the object's scale and turns with it.
        /// </summary>
        internal Vector2 min { get { return (Vector2)transform.position + offset - size / 2f; } }
        internal Vector2 max { get { return (Vector2)transform.position + offset + size / 2f; } }
    }

    public struct RaycastHit2D
    {
        /// <summary>
        /// Only the collider is kept here; Unity's RaycastHit2D also carries the point, normal and
        /// distance of the hit.
        /// </summary>
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        internal static void Reset() { touching.Clear(); }

        static List<Collider2D> Colliders()
        {
            return EngineHost.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Moves every body by its velocity under gravity; a body with a solid box lands on the top of
        /// any solid box that has no body (a floor), its y velocity becoming 0. Then trigger boxes
        /// that began or stopped overlapping another box send OnTriggerEnter2D/Exit2D to both objects.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Colliders();
            List<Collider2D> floors = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in EngineHost.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
            {
                body.velocity += gravity * body.gravityScale * dt;
                Vector3 to = body.transform.position + (Vector3)(body.velocity * dt);
                Collider2D own = body.GetComponent<Collider2D>();
                // Only a falling body landing on a body-less solid box is handled; Unity also
                // stops bodies against walls, ceilings and other bodies, which here pass through.
                if (own != null && own.enabled && !own.isTrigger && body.velocity.y <= 0f)
                {
                    float bottomFrom = own.min.y;
                    float bottomTo = bottomFrom + body.velocity.y * dt;
                    float halfX = own.size.x / 2f;
                    foreach (Collider2D floor in floors)
                    {
                        float top = floor.max.y;
                        float x = to.x + own.offset.x;
                        if (x + halfX > floor.min.x && x - halfX < floor.max.x && bottomFrom >= top - 0.01f && bottomTo <= top)
                        {
                            to.y += top - bottomTo;
                            body.velocity.y = 0f;
                            break;
                        }
                    }
                }
                body.transform.position = to;
            }

            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any overlap with a trigger counts, even when neither object has a
                    // Rigidbody2D; Unity sends trigger messages only when at least one of the pair
                    // has one.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
                    {
                        now.Add(a.id < b.id ? new KeyValuePair<Collider2D, Collider2D>(a, b) : new KeyValuePair<Collider2D, Collider2D>(b, a));
                    }
                }
            }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                Message(pair.Key, pair.Value, "OnTriggerEnter2D");
                Message(pair.Value, pair.Key, "OnTriggerEnter2D");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
            {
                Message(pair.Key, pair.Value, "OnTriggerExit2D");
                Message(pair.Value, pair.Key, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Message(Collider2D to, Collider2D other, string method)
        {
            if (to != null && to.gameObject.activeInHierarchy)
            {
                foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    b.Send(method, other);
                }
            }
        }

        /// <summary>The nearest box on the masked layers that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float near = 0f, far = distance;
                if (Slab(origin.x, d.x, c.min.x, c.max.x, ref near, ref far) && Slab(origin.y, d.y, c.min.y, c.max.y, ref near, ref far) && near < nearest)
                {
                    nearest = near;
                    hit.collider = c;
                }
            }
            return hit;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-6f)
            {
                return o >= min && o <= max;
            }
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
