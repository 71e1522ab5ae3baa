// A plain stand-in for the Unity engine, written from this game's calls: 2D colliders that report
// overlaps as collision messages, and Rigidbody2D moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        /// <summary>
        /// The centre is the transform position alone, whereas Unity's Collider2D also adds its
        /// offset property.
        /// </summary>
        internal Vector2 Center => transform.position;
        internal float Angle => transform.rotation.eulerAngles.z;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius
        {
            get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 HalfSize
        {
            get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        /// <summary>
        /// Moves at once, whereas Unity's MovePosition applies the move during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 p) => position = p;
    }

    public static class Physics2D
    {
        static readonly bool[,] ignored = new bool[32, 32];
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }

        /// <summary>One collision pass: Enter on first contact, Stay while it lasts.</summary>
        internal static void Step()
        {
            // Unlike Unity, a pair gets messages without any Rigidbody2D, and a contact that ends
            // sends no OnCollisionExit2D.
            var live = EnginePlayer.colliders.FindAll(c => c.Live);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var hits = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (ignored[a.gameObject.layer, b.gameObject.layer] || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    hits.Add((a, b));
                }
            foreach (var (a, b) in hits)
            {
                string message = contacts.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                Tell(a, b, message);
                Tell(b, a, message);
            }
            contacts = now;
        }

        static void Tell(Collider2D self, Collider2D other, string message)
        {
            if (!self.Live || !other.Live) return;
            var collision = new Collision2D { collider = other };
            foreach (var c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour m && m.Live && m.awoken) EnginePlayer.Send(m, message, collision);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                Vector2 d = ca.Center - cb.Center;
                return d.x * d.x + d.y * d.y <= r * r;
            }
            // A circle and a box; no two boxes meet in this game.
            if (a is BoxCollider2D) (a, b) = (b, a);
            var c = (CircleCollider2D)a;
            var box = (BoxCollider2D)b;
            Vector2 local = Transform.Rotate(c.Center - box.Center, -box.Angle), h = box.HalfSize;
            float dx = Math.Max(Math.Abs(local.x) - h.x, 0), dy = Math.Max(Math.Abs(local.y) - h.y, 0);
            return dx * dx + dy * dy <= c.WorldRadius * c.WorldRadius;
        }
    }
}
