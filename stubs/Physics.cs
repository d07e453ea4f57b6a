// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, Physics2D,
// RaycastHit2D): bodies step by velocity, and colliders are axis-aligned boxes.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        bool kinematic;
        Vector2 force;

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;

        /// <summary>A kinematic body takes no gravity or force; turning it on stops the body.</summary>
        public bool isKinematic
        {
            get => kinematic;
            set
            {
                if (value && !kinematic)
                {
                    velocity = Vector2.zero;
                }
                kinematic = value;
            }
        }

        /// <summary>
        /// Unity divides the force by Rigidbody2D.mass. This stub has no mass, so a force acts as
        /// on a body of mass 1.
        /// </summary>
        public void AddForce(Vector2 force) => this.force += force;

        internal void Step(float dt)
        {
            if (!kinematic)
            {
                velocity += (Physics2D.gravity * gravityScale + force) * dt;
            }
            force = Vector2.zero;
            // The body moves by velocity alone and passes through colliders, unlike Unity, where
            // non-trigger colliders block it.
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        internal abstract (Vector2 min, Vector2 max) Bounds();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal override (Vector2 min, Vector2 max) Bounds()
        {
            var centre = (Vector2)transform.position + offset;
            var half = new Vector2(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)) * 0.5f;
            return (centre - half, centre + half);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            var (p, q) = (a.Bounds(), b.Bounds());
            return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
        }

        /// <summary>
        /// The nearest enabled box of an active object on the mask's layers; an origin inside a box
        /// hits it at distance 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var nearest = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (var box in Object.FindObjectsOfType<BoxCollider2D>(false).Where(b => b.enabled && (layerMask & 1 << b.gameObject.layer) != 0))
            {
                var (min, max) = box.Bounds();
                float enter = 0, leave = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                    float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                    if (d == 0)
                    {
                        leave = o < lo || o > hi ? -1 : leave;
                        continue;
                    }
                    // t counts lengths of direction, which is not normalized here. A direction
                    // longer than 1 stretches the reach and shrinks the reported distance, where
                    // Unity normalizes it.
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < nearest.distance)
                {
                    nearest = new RaycastHit2D { collider = box, point = origin + direction * enter, distance = enter };
                }
            }
            return nearest.collider == null ? default : nearest;
        }
    }
}
