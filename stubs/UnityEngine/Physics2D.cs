// Stand-in for the Unity engine's 2D physics (not the engine): bodies move by their velocity
// under gravity, a falling body rests on top of the ground, and overlapping boxes get the trigger
// and collision messages. No other collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
        public bool simulated = true;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
        internal Rigidbody2D body
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public override Bounds bounds => new Bounds((Vector3)offset + transform.position, size);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground" };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
        /// <summary>
        /// Adds the bits with Sum, so a name listed twice adds its bit twice, and an unknown name
        /// gives -1, which shifts to bit 31. Unity ORs the bits and skips unknown names.
        /// </summary>
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }

    public static class Physics2D
    {
        public const float gravity = -9.81f;
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders(int mask = -1) => Engine.objects.Where(g => g.activeInHierarchy && (mask & 1 << g.layer) != 0)
            .SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => Colliders(layerMask).FirstOrDefault(c =>
        {
            var b = c.bounds;
            float dx = Math.Max(b.min.x - point.x, Math.Max(0, point.x - b.max.x));
            float dy = Math.Max(b.min.y - point.y, Math.Max(0, point.y - b.max.y));
            return dx * dx + dy * dy <= radius * radius;
        });

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
            => new RaycastHit2D { collider = Colliders(layerMask).FirstOrDefault(c => Crosses(c.bounds, start, end)) };

        static bool Crosses(Bounds b, Vector2 from, Vector2 to)
        {
            float t0 = 0, t1 = 1;
            float[] p = { from.x, from.y }, d = { to.x - from.x, to.y - from.y }, lo = { b.min.x, b.min.y }, hi = { b.max.x, b.max.y };
            for (int i = 0; i < 2; i++)
            {
                if (d[i] == 0) { if (p[i] < lo[i] || p[i] > hi[i]) return false; continue; }
                float a = (lo[i] - p[i]) / d[i], c = (hi[i] - p[i]) / d[i];
                t0 = Math.Max(t0, Math.Min(a, c));
                t1 = Math.Min(t1, Math.Max(a, c));
            }
            return t0 <= t1;
        }

        static bool Overlap(Bounds a, Bounds b) => a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

        internal static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = Colliders();
            var ground = colliders.Where(c => !c.isTrigger && c.body == null).ToList();
            foreach (var rb in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null && rb.simulated).ToList())
            {
                if (!rb.isKinematic) rb.velocity.y += gravity * rb.gravityScale * dt;
                var own = colliders.Where(c => c.gameObject == rb.gameObject && !c.isTrigger).ToList();
                var bottoms = own.Select(c => c.bounds.min.y).ToList();
                rb.transform.position += (Vector3)(rb.velocity * dt);
                if (rb.isKinematic || rb.velocity.y > 0) continue;
                for (int i = 0; i < own.Count; i++)
                    foreach (var g in ground)
                    {
                        var b = own[i].bounds;
                        if (Overlap(b, g.bounds) && bottoms[i] >= g.bounds.max.y - 0.05f)
                        {
                            rb.transform.position += new Vector3(0, g.bounds.max.y - b.min.y, 0);
                            rb.velocity.y = 0;
                        }
                    }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                    if (a.gameObject == b.gameObject || !Overlap(a.bounds, b.bounds) || (a.body != null && a.body == b.body)) continue;
                    now.Add((a, b));
                    Touch(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
                }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList()) Touch(a, b, "Exit");
            contacts = now;
        }

        static void Touch(Collider2D a, Collider2D b, string phase)
        {
            // Trigger messages go out here even when neither collider has a Rigidbody2D, whereas
            // Unity needs a body on at least one of them.
            if (a.isTrigger || b.isTrigger)
            {
                Engine.SendToObject(a.gameObject, "OnTrigger" + phase + "2D", b);
                Engine.SendToObject(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else if (phase == "Enter")
            {
                // Only the enter message is sent for solid contacts; Unity also sends
                // OnCollisionStay2D and OnCollisionExit2D.
                Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
