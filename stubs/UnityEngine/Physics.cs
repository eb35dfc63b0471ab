// Stand-in for Unity's physics (not rebuilt), in x and y only: Rigidbody falls with gravity and
// moves by its velocity, a moving body stops on top of a solid BoxCollider (OnCollisionEnter to
// both when the contact begins), and a trigger starting to overlap another collider, with a
// Rigidbody on either side, sends OnTriggerEnter to both.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// Only BoxCollider supplies a box, so any other collider is dropped from every step and
        /// never collides or triggers, unlike Unity's other collider shapes.
        /// </summary>
        internal virtual bool Box(out Vector3 min, out Vector3 max) { min = max = transform.position; return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override bool Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.localScale;
            Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, 0);
            Vector3 half = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0) / 2;
            min = c - half; max = c + half;
            return true;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>
        /// This is a single float applied to y only, whereas Unity's Physics.gravity is a Vector3.
        /// </summary>
        public static float gravity = -9.81f;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Forget(GameObject go)
        {
            touching.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
        }

        static bool Overlap(Collider a, Collider b, float slack)
        {
            a.Box(out Vector3 amin, out Vector3 amax);
            b.Box(out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x + slack && bmin.x < amax.x + slack && amin.y < bmax.y + slack && bmin.y < amax.y + slack;
        }

        internal static void Step(float dt)
        {
            if (dt <= 0) return;
            List<Collider> colliders = GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed && c.Box(out _, out _)).ToList();
            foreach (Rigidbody body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (body.isKinematic || body.destroyed) continue;
                if (body.useGravity) body.velocity.y += gravity * dt;
                body.transform.position += body.velocity * dt;
                Collider own = body.GetComponent<Collider>();
                if (own == null || !own.enabled || own.isTrigger) continue;
                own.Box(out Vector3 bmin, out Vector3 bmax);
                foreach (Collider solid in colliders)
                {
                    if (solid.isTrigger || solid.gameObject == body.gameObject) continue;
                    solid.Box(out Vector3 smin, out Vector3 smax);
                    bool overX = bmin.x < smax.x && smin.x < bmax.x;
                    if (overX && bmin.y < smax.y && bmax.y > smax.y && body.velocity.y <= 0)
                    {
                        body.transform.position += new Vector3(0, smax.y - bmin.y, 0);
                        body.velocity.y = 0;
                    }
                }
            }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
                    if (Overlap(a, b, a.isTrigger || b.isTrigger ? 0 : 0.01f)) now.Add((a, b));
                }
            foreach (var pair in now)
            {
                if (touching.Contains(pair) || pair.Item1.destroyed || pair.Item2.destroyed) continue;
                Collider a = pair.Item1, b = pair.Item2;
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    if (b.gameObject.activeInHierarchy && a.gameObject.activeInHierarchy) b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
            touching.Clear();
            touching.UnionWith(now.Where(p => p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy));
        }
    }
}
