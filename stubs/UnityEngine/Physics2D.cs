// Stand-in for the Unity engine's 2D physics: bodies move by their velocity under gravity and
// forces, colliders are boxes that report the start of an overlap to the scripts of both objects,
// and there is no contact resolution.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezeAll = 7,
    }

    public enum ForceMode2D
    {
        Force = 0,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
        Vector2 force;

        // A body of mass 1: the force changes the velocity over the next fixed step.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            this.force += force;
        }

        internal void Move(float dt)
        {
            // Only FreezeAll stops the body here; Unity also honours freezing a single axis.
            if (constraints != RigidbodyConstraints2D.FreezeAll)
            {
                velocity += (Physics2D.gravity * gravityScale + force) * dt;
                transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
            }
            force = new Vector2(0f, 0f);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 Size => new Vector2(0f, 0f);

        /// <summary>
        /// Rotation is ignored here, unlike Unity, where a collider's shape turns with its
        /// transform.
        /// </summary>
        internal (Vector2 min, Vector2 max) Bounds()
        {
            Vector3 scale = transform.localScale;
            var half = new Vector2(MathF.Abs(Size.x * scale.x) / 2f, MathF.Abs(Size.y * scale.y) / 2f);
            Vector2 centre = transform.position;
            return (centre - half, centre + half);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 Size => size;
    }

    // Taken as the box around the circle.
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Size => new Vector2(radius * 2f, radius * 2f);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        internal static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        /// <summary>
        /// Whether the segment crosses an enabled collider on a layer of the mask.
        /// </summary>
        public static bool Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (var collider in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var (min, max) = collider.Bounds();
                float t0 = 0f, t1 = 1f;
                if (Clip(start.x, end.x - start.x, min.x, max.x, ref t0, ref t1) && Clip(start.y, end.y - start.y, min.y, max.y, ref t0, ref t1))
                {
                    return true;
                }
            }
            return false;
        }

        static bool Clip(float from, float delta, float min, float max, ref float t0, ref float t1)
        {
            if (MathF.Abs(delta) < 1e-6f)
            {
                return from >= min && from <= max;
            }
            float a = (min - from) / delta, b = (max - from) / delta;
            t0 = MathF.Max(t0, MathF.Min(a, b));
            t1 = MathF.Min(t1, MathF.Max(a, b));
            return t0 <= t1;
        }

        static List<Collider2D> Colliders()
        {
            return Engine.objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        internal static void Simulate(float dt)
        {
            foreach (var body in Engine.objects.SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                body.Move(dt);
            }
            var colliders = Colliders();
            var bounds = colliders.Select(c => c.Bounds()).ToList();
            var now = new Dictionary<(GameObject, GameObject), (Collider2D, Collider2D, bool trigger)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    GameObject a = colliders[i].gameObject, b = colliders[j].gameObject;
                    if (a == b || ignored.Contains((a.layer, b.layer))
                        || bounds[i].min.x >= bounds[j].max.x || bounds[j].min.x >= bounds[i].max.x
                        || bounds[i].min.y >= bounds[j].max.y || bounds[j].min.y >= bounds[i].max.y)
                    {
                        continue;
                    }
                    bool trigger = colliders[i].isTrigger || colliders[j].isTrigger;
                    if (!now.TryGetValue((a, b), out var pair) || trigger && !pair.trigger)
                    {
                        now[(a, b)] = (colliders[i], colliders[j], trigger);
                    }
                }
            }
            // Only the start of an overlap is reported. Unity also sends Stay and Exit messages
            // and needs a Rigidbody2D on one of the two objects, which this stub does not check.
            foreach (var (key, (first, second, trigger)) in now.Where(p => !touching.Contains(p.Key)).ToList())
            {
                if (trigger)
                {
                    Engine.Send(key.Item1, "OnTriggerEnter2D", second);
                    Engine.Send(key.Item2, "OnTriggerEnter2D", first);
                }
                else
                {
                    Engine.Send(key.Item1, "OnCollisionEnter2D", new Collision2D { gameObject = key.Item2 });
                    Engine.Send(key.Item2, "OnCollisionEnter2D", new Collision2D { gameObject = key.Item1 });
                }
            }
            touching.Clear();
            touching.UnionWith(now.Keys);
        }
    }
}
