// Stand-in for the Unity engine: plain 2D physics with boxes only. Bodies gain gravity and move
// by their velocity each fixed step, dynamic bodies are pushed out of solid colliders, and
// overlapping pairs get the trigger and collision messages. Layers come from TagManager.asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Static }
    public enum ForceMode2D { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyType2D bodyType;
        public RigidbodyConstraints2D constraints;
        internal Vector2? moveTarget;

        public void MovePosition(Vector2 position) => moveTarget = position;

        /// <summary>
        /// Neither mode divides by mass here, as this body has no mass, while Unity divides both
        /// force and impulse by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) { moveTarget = null; return; }
            Vector2 p = transform.position, next;
            if (moveTarget is Vector2 target) next = target;
            else
            {
                // Gravity is fixed at (0, -9.81), while Unity takes it from Physics2D.gravity,
                // which can be changed.
                if (bodyType == RigidbodyType2D.Dynamic) velocity += new Vector2(0, -9.81f) * gravityScale * dt;
                next = p + velocity * dt;
            }
            moveTarget = null;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) { next.x = p.x; velocity.x = 0; }
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) { next.y = p.y; velocity.y = 0; }
            transform.position = new Vector3(next.x, next.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }

        internal virtual (Vector2 min, Vector2 max) Box => (transform.position, transform.position);

        internal bool Overlaps(Collider2D other)
        {
            var (a, b) = (Box, other.Box);
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        internal bool Contains(Vector2 p) => Box.min.x <= p.x && p.x <= Box.max.x && Box.min.y <= p.y && p.y <= Box.max.y;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override (Vector2 min, Vector2 max) Box
        {
            get
            {
                var s = transform.localScale;
                Vector2 center = transform.position, half = new Vector2(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)) / 2;
                return (center - half, center + half);
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class SpringJoint2D : Behaviour
    {
        public float distance = 1f;
        public Rigidbody2D connectedBody;
    }

    public struct LayerMask
    {
        static string[] names;
        public int value;

        static string[] Names => names ??= ReadLayers();

        // The layers list of Unity's ProjectSettings/TagManager.asset: one "  - name" line a slot.
        static string[] ReadLayers()
        {
            var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
            return lines.SkipWhile(l => l.Trim() != "layers:").Skip(1).TakeWhile(l => l.TrimStart().StartsWith("-"))
                .Select(l => l.Trim().TrimStart('-').Trim()).ToArray();
        }

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(Names, layerName);

        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct ContactFilter2D
    {
        public bool useLayerMask;
        public LayerMask layerMask;

        public void SetLayerMask(LayerMask mask) { layerMask = mask; useLayerMask = true; }
        internal bool Accepts(Collider2D c) => !useLayerMask || (layerMask.value & 1 << c.gameObject.layer) != 0;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Engine.ActiveObjects().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        public static int OverlapCollider(Collider2D collider, ContactFilter2D contactFilter, List<Collider2D> results)
        {
            results.Clear();
            results.AddRange(Colliders().Where(c => c != collider && contactFilter.Accepts(c) && c.Overlaps(collider)));
            return results.Count;
        }

        public static int OverlapCollider(Collider2D collider, ContactFilter2D contactFilter, Collider2D[] results)
        {
            var found = new List<Collider2D>();
            OverlapCollider(collider, contactFilter, found);
            int n = Math.Min(found.Count, results.Length);
            found.CopyTo(0, results, 0, n);
            return n;
        }

        public static int OverlapPoint(Vector2 point, ContactFilter2D contactFilter, List<Collider2D> results)
        {
            results.Clear();
            results.AddRange(Colliders().Where(c => contactFilter.Accepts(c) && c.Contains(point)));
            return results.Count;
        }

        internal static void Reset() => touching.Clear();

        internal static void Step(float dt)
        {
            var colliders = Colliders();
            foreach (var rb in Engine.ActiveObjects().SelectMany(g => g.components.OfType<Rigidbody2D>())) rb.Step(dt);
            foreach (var a in colliders)
            {
                var rb = a.attachedRigidbody;
                if (a.isTrigger || rb == null || rb.bodyType != RigidbodyType2D.Dynamic) continue;
                foreach (var b in colliders)
                {
                    var other = b.attachedRigidbody;
                    // Only a dynamic body against a static or bodiless collider is separated, so
                    // two dynamic bodies pass through each other here, while Unity's solver makes
                    // them collide.
                    if (!b.isTrigger && other != rb && (other == null || other.bodyType != RigidbodyType2D.Dynamic)) PushOut(rb, a, b);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra != null || rb != null) && ra != rb && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p))) Notify(pair, "Enter");
            foreach (var pair in touching.Where(p => !now.Contains(p))) Notify(pair, "Exit");
            touching = now;
        }

        static void PushOut(Rigidbody2D rb, Collider2D mine, Collider2D solid)
        {
            var (a, b) = (mine.Box, solid.Box);
            float dx = Math.Min(a.max.x - b.min.x, b.max.x - a.min.x), dy = Math.Min(a.max.y - b.min.y, b.max.y - a.min.y);
            if (dx <= 0 || dy <= 0) return;
            var p = rb.transform.position;
            if (dx < dy)
            {
                p.x += a.min.x + a.max.x < b.min.x + b.max.x ? -dx : dx;
                rb.velocity.x = 0;
            }
            else
            {
                p.y += a.min.y + a.max.y < b.min.y + b.max.y ? -dy : dy;
                rb.velocity.y = 0;
            }
            rb.transform.position = p;
        }

        static void Notify((Collider2D a, Collider2D b) pair, string phase)
        {
            var (a, b) = pair;
            if (a.isTrigger || b.isTrigger)
            {
                Engine.SendToObject(a.gameObject, "OnTrigger" + phase + "2D", b);
                Engine.SendToObject(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                // Collision2D carries only gameObject here, while Unity's also holds the
                // colliders, rigidbodies, contact points and relative velocity.
                Engine.SendToObject(a.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = b.gameObject });
                Engine.SendToObject(b.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
