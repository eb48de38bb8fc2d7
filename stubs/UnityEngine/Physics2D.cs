// Stand-in for the Unity engine's 2D physics, the least that makes contact happen: bodies fall and
// move each fixed step; box colliders that begin to overlap get OnTriggerEnter2D (where either is
// a trigger) or OnCollisionEnter2D (where one has a dynamic body); a dynamic body that touches a
// solid collider stops while it touches. No rotation, bounce, stay or exit events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;

        /// <summary>A force applied over one fixed step: Δv = F·0.02/mass.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (Time.fixedDeltaTime / (mass > 0 ? mass : 1f));
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Time.fixedDeltaTime / (mass > 0 ? mass : 1f);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size { get { return Vector2.zero; } }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body) return body;
                }
                return null;
            }
        }

        internal bool Overlaps(Collider2D other)
        {
            // Boxes are axis-aligned and sized by the object's own localScale, so rotation and
            // parent scale are ignored, unlike Unity, which uses world-space shapes.
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = transform.localScale, sb = other.transform.localScale;
            float ax = a.x + offset.x, ay = a.y + offset.y, bx = b.x + other.offset.x, by = b.y + other.offset.y;
            float aw = Size.x * Mathf.Abs(sa.x) / 2, ah = Size.y * Mathf.Abs(sa.y) / 2;
            float bw = other.Size.x * Mathf.Abs(sb.x) / 2, bh = other.Size.y * Mathf.Abs(sb.y) / 2;
            return Mathf.Abs(ax - bx) <= aw + bw && Mathf.Abs(ay - by) <= ah + bh;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size { get { return size; } }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Collision2D(Collider2D other) { gameObject = other.gameObject; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset()
        {
            touching.Clear();
            gravity = new Vector2(0, -9.81f);
        }

        static bool IsDynamic(Rigidbody2D body) { return body && !body.isKinematic; }

        static bool Related(GameObject a, GameObject b)
        {
            for (Transform t = a.transform; t != null; t = t.parent) if (t.gameObject == b) return true;
            for (Transform t = b.transform; t != null; t = t.parent) if (t.gameObject == a) return true;
            return false;
        }

        internal static void Step(float dt)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (Component c in EngineHost.components.ToArray())
            {
                if (!c || !c.gameObject.activeInHierarchy) continue;
                if (c is Collider2D col && col.enabled) colliders.Add(col);
                if (c is Rigidbody2D body && IsDynamic(body)) bodies.Add(body);
            }

            HashSet<Rigidbody2D> resting = new HashSet<Rigidbody2D>();
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (a.isTrigger || b.isTrigger) continue;
                Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                if (IsDynamic(ra) && ra != rb) resting.Add(ra);
                if (IsDynamic(rb) && ra != rb) resting.Add(rb);
            }
            foreach (Rigidbody2D body in bodies)
            {
                if (resting.Contains(body)) { body.velocity = Vector2.zero; continue; }
                body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            }

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> begun = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (Related(a.gameObject, b.gameObject) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a))) begun.Add((a, b));
                }
            touching = now;

            foreach ((Collider2D a, Collider2D b) in begun)
            {
                if (!Live(a) || !Live(b)) continue;
                // Trigger messages go out even when neither collider has a Rigidbody2D, unlike
                // Unity, which needs a body on at least one of them.
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter2D", b);
                    b.gameObject.SendMessage("OnTriggerEnter2D", a);
                }
                else if (IsDynamic(a.attachedRigidbody) || IsDynamic(b.attachedRigidbody))
                {
                    // The dynamic bodies are only stopped, not pushed apart, unlike Unity, which
                    // separates overlapping bodies.
                    if (IsDynamic(a.attachedRigidbody)) a.attachedRigidbody.velocity = Vector2.zero;
                    if (IsDynamic(b.attachedRigidbody)) b.attachedRigidbody.velocity = Vector2.zero;
                    a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                    b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }

        static bool Live(Collider2D c) { return c && c.enabled && c.gameObject.activeInHierarchy; }
    }
}
