// Stand-in for the Unity engine's 2D physics: bodies under gravity, circle and box colliders,
// triggers, an elastic bounce off colliders without a body, and the collision and trigger
// messages. Bodies pass through each other.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None,
        FreezeAll
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Center { get { return (Vector2)transform.position + offset; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    /// <summary>
    /// What one side of a collision is told of the other side.
    /// </summary>
    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject { get { return collider.gameObject; } }

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics2D
    {
        private static Vector2 gravity = new Vector2(0f, -9.81f);

        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Moves every active, unfrozen body, then tests each enabled collider of a body against
        /// each enabled collider without a body. A pair's first step of overlap sends the messages.
        /// </summary>
        internal static void Simulate(float deltaTime)
        {
            List<Rigidbody2D> bodies = Host.FindAll<Rigidbody2D>().FindAll(body => body.gameObject.activeInHierarchy);
            foreach (Rigidbody2D body in bodies)
            {
                if (body.constraints == RigidbodyConstraints2D.FreezeAll) continue;
                body.velocity += gravity * body.gravityScale * deltaTime;
                body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
            }
            // A collider belongs to a body only when the Rigidbody2D is on the same game object,
            // unlike Unity, which also counts a body on a parent; a body's child colliders are
            // treated as fixed colliders here.
            List<Collider2D> fixedColliders = Host.FindAll<Collider2D>().FindAll(collider => Active(collider) && collider.GetComponent<Rigidbody2D>() == null);
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (Rigidbody2D body in bodies)
            {
                foreach (Collider2D own in body.gameObject.GetComponents<Collider2D>())
                {
                    foreach (Collider2D other in fixedColliders)
                    {
                        Vector2 normal;
                        float depth;
                        if (!Active(own) || !Active(other) || !body.gameObject.activeInHierarchy || !Overlap(own, other, out normal, out depth)) continue;
                        (Collider2D, Collider2D) pair = (own, other);
                        touching.Add(pair);
                        bool first = !contacts.Contains(pair);
                        if (own.isTrigger || other.isTrigger)
                        {
                            if (!first) continue;
                            Host.SendAll(own.gameObject, "OnTriggerEnter2D", other);
                            Host.SendAll(other.gameObject, "OnTriggerEnter2D", own);
                            continue;
                        }
                        if (body.constraints != RigidbodyConstraints2D.FreezeAll)
                        {
                            body.transform.position = body.transform.position + (Vector3)(normal * depth);
                            float along = Vector2.Dot(body.velocity, normal);
                            if (along < 0f) body.velocity -= normal * (2f * along);
                        }
                        if (!first) continue;
                        Host.SendAll(own.gameObject, "OnCollisionEnter2D", new Collision2D { collider = other });
                        Host.SendAll(other.gameObject, "OnCollisionEnter2D", new Collision2D { collider = own });
                    }
                }
            }
            // The previous step's pairs serve only to find a first overlap, so no stay or exit
            // messages are sent, unlike Unity, which also sends messages such as
            // OnCollisionStay2D, OnCollisionExit2D and OnTriggerExit2D.
            contacts = touching;
        }

        private static bool Active(Collider2D collider)
        {
            return collider.enabled && !collider.destroyed && collider.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Circle against circle or box; the normal points from the other collider to the body.
        /// </summary>
        private static bool Overlap(Collider2D own, Collider2D other, out Vector2 normal, out float depth)
        {
            normal = Vector2.up;
            depth = 0f;
            CircleCollider2D circle = own as CircleCollider2D;
            // Only a circle collider on a body ever detects a hit; a box collider on a body
            // touches nothing here, unlike Unity.
            if (circle == null) return false;
            Vector2 center = circle.Center;
            CircleCollider2D otherCircle = other as CircleCollider2D;
            if (otherCircle != null)
            {
                Vector2 apart = center - otherCircle.Center;
                float distance = apart.magnitude;
                depth = circle.radius + otherCircle.radius - distance;
                if (distance > 0f) normal = apart / distance;
                return depth > 0f;
            }
            BoxCollider2D box = other as BoxCollider2D;
            if (box == null) return false;
            Vector2 half = box.size / 2f;
            Vector2 boxCenter = box.Center;
            Vector2 closest = new Vector2(Math.Clamp(center.x, boxCenter.x - half.x, boxCenter.x + half.x), Math.Clamp(center.y, boxCenter.y - half.y, boxCenter.y + half.y));
            Vector2 outside = center - closest;
            float gap = outside.magnitude;
            if (gap > 0f)
            {
                normal = outside / gap;
                depth = circle.radius - gap;
                return depth > 0f;
            }
            Vector2 inside = center - boxCenter;
            float pushX = half.x - Math.Abs(inside.x), pushY = half.y - Math.Abs(inside.y);
            normal = pushX < pushY ? new Vector2(Math.Sign(inside.x) >= 0 ? 1f : -1f, 0f) : new Vector2(0f, Math.Sign(inside.y) >= 0 ? 1f : -1f);
            depth = Math.Min(pushX, pushY) + circle.radius;
            return true;
        }
    }
}
