// Stand-in for Unity's 2D physics: bodies keep their speed (no gravity), bounce off solid
// colliders with no loss, and report trigger entries once per entry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        internal Collision2D(Collider2D other) { collider = other; }
    }

    public static class Physics2D
    {
        private const float StepLength = 0.1f;
        private static HashSet<Tuple<Collider2D, Collider2D>> _Triggers = new HashSet<Tuple<Collider2D, Collider2D>>();

        internal static void Clear() { _Triggers.Clear(); }

        private static bool Live(Collider2D c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            var colliders = Engine.SceneObjects().SelectMany(g => g.Components).OfType<Collider2D>().ToList();
            _Triggers.RemoveWhere(p => !Live(p.Item1) || !Live(p.Item2));
            foreach (var body in colliders.Select(c => c.GetComponent<Rigidbody2D>()).Where(b => b != null).Distinct().ToList())
            {
                // A kinematic body is skipped entirely here, so it neither moves nor tests
                // contacts itself; in Unity a kinematic Rigidbody2D still moves by its velocity.
                if (body.isKinematic || !body.gameObject.activeInHierarchy) continue;
                // Fine enough steps that no body passes through a collider.
                int steps = Math.Max(1, (int)Math.Ceiling(body.velocity.magnitude * dt / StepLength));
                for (int i = 0; i < steps && !body.isKinematic && body.gameObject.activeInHierarchy; i++)
                {
                    body.position = body.position + body.velocity * (dt / steps);
                    // Only a CircleCollider2D on the moving body is tested, so a body that has
                    // only a box collider never collides here, unlike Unity.
                    var circle = body.GetComponent<CircleCollider2D>();
                    if (!Live(circle)) continue;
                    foreach (var other in colliders)
                    {
                        if (other.gameObject != body.gameObject && Live(other) && Live(circle)) Contact(body, circle, other);
                    }
                }
            }
        }

        private static void Contact(Rigidbody2D body, CircleCollider2D circle, Collider2D other)
        {
            Vector2 normal;
            float depth;
            bool overlap = Overlap(circle, other, out normal, out depth);
            var pair = Tuple.Create((Collider2D)circle, other);
            if (circle.isTrigger || other.isTrigger)
            {
                // Leaving a trigger only forgets the pair here; Unity also sends OnTriggerExit2D.
                if (!overlap) { _Triggers.Remove(pair); return; }
                if (!_Triggers.Add(pair)) return;
                Engine.Send(circle.gameObject, "OnTriggerEnter2D", other);
                Engine.Send(other.gameObject, "OnTriggerEnter2D", circle);
                return;
            }
            float along = Vector2.Dot(body.velocity, normal);
            if (!overlap || along >= 0f) return;
            body.velocity = body.velocity - normal * (2f * along);
            body.position = body.position + normal * depth;
            Engine.Send(circle.gameObject, "OnCollisionEnter2D", new Collision2D(other));
            Engine.Send(other.gameObject, "OnCollisionEnter2D", new Collision2D(circle));
        }

        // The normal points from the other collider to the circle.
        private static bool Overlap(CircleCollider2D circle, Collider2D other, out Vector2 normal, out float depth)
        {
            Vector2 center = circle.transform.position;
            float r = circle.radius * Math.Abs(circle.transform.lossyScale.x);
            Vector2 oc = other.transform.position;
            var box = other as BoxCollider2D;
            Vector2 d;
            if (box == null)
            {
                d = center - oc;
                float reach = r + ((CircleCollider2D)other).radius * Math.Abs(other.transform.lossyScale.x);
                normal = d.magnitude > 0f ? d.normalized : new Vector2(0, 1);
                depth = reach - d.magnitude;
                return depth > 0f;
            }
            var half = new Vector2(box.size.x * Math.Abs(other.transform.lossyScale.x), box.size.y * Math.Abs(other.transform.lossyScale.y)) * 0.5f;
            var closest = new Vector2(Mathf.Clamp(center.x, oc.x - half.x, oc.x + half.x), Mathf.Clamp(center.y, oc.y - half.y, oc.y + half.y));
            d = center - closest;
            if (d.magnitude > 0f)
            {
                normal = d.normalized;
                depth = r - d.magnitude;
                return depth > 0f;
            }
            // The center is inside the box: out through the nearest side.
            float dx = half.x - Math.Abs(center.x - oc.x);
            float dy = half.y - Math.Abs(center.y - oc.y);
            normal = dx < dy ? new Vector2(Math.Sign(center.x - oc.x) >= 0 ? 1 : -1, 0) : new Vector2(0, Math.Sign(center.y - oc.y) >= 0 ? 1 : -1);
            depth = r + Math.Min(dx, dy);
            return true;
        }
    }
}
