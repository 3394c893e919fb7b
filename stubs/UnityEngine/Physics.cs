// Stand-in for the Unity engine: axis-aligned box physics (colliders, rigidbodies, queries, triggers and collisions).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Boxes are axis-aligned and ignore the transform's rotation, unlike Unity's BoxCollider,
        /// which turns with its object; center and size sit on every Collider here, while in Unity
        /// they belong to BoxCollider.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - Vector3.Scale(size, transform.localScale) / 2; } }
        internal Vector3 Max { get { return transform.position + center + Vector3.Scale(size, transform.localScale) / 2; } }

        internal Rigidbody Body()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                var body = t.GetComponent<Rigidbody>();
                if (body != null) return body;
            }
            return null;
        }
    }

    public class BoxCollider : Collider { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Computed here on each read from an overlap test just below the box, while Unity reports
        /// the result of the controller's last Move call.
        /// </summary>
        public bool isGrounded { get { return Physics.Grounded(this); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        /// <summary>There are no 2D colliders in the stand-in, so a 2D ray hits nothing.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
    }

    public static class Physics
    {
        const float epsilon = 1e-3f;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            touching.Clear();
            contacts.Clear();
        }

        static List<Collider> All()
        {
            var list = new List<Collider>();
            foreach (var g in Engine.Active())
                foreach (var c in g.components)
                    if (c is Collider col && col.enabled) list.Add(col);
            return list;
        }

        static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, int skipAxis = -1)
        {
            for (int i = 0; i < 3; i++)
                if (i != skipAxis && (aMin[i] >= bMax[i] - epsilon || bMin[i] >= aMax[i] - epsilon)) return false;
            return true;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var found = new List<Collider>();
            foreach (var c in All())
            {
                Vector3 min = c.Min, max = c.Max, d = Vector3.zero;
                for (int i = 0; i < 3; i++) d[i] = position[i] < min[i] ? min[i] - position[i] : position[i] > max[i] ? position[i] - max[i] : 0;
                if (d.magnitude < radius) found.Add(c);
            }
            return found.ToArray();
        }

        /// <summary>
        /// The orientation argument is ignored and the query box stays axis-aligned, unlike Unity,
        /// which rotates it.
        /// </summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            var found = new List<Collider>();
            foreach (var c in All())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(center - halfExtents, center + halfExtents, c.Min, c.Max)) found.Add(c);
            return found.ToArray();
        }

        /// <summary>
        /// Unlike Unity, a ray that starts inside a box hits it at distance 0. The direction is not
        /// normalized either, so distance counts multiples of its length.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (var c in All())
            {
                float near = 0, far = float.PositiveInfinity;
                Vector3 min = c.Min, max = c.Max;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (ray.direction[i] == 0)
                    {
                        if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
                }
            }
            return hitInfo.collider != null;
        }

        internal static bool Grounded(Collider self)
        {
            Vector3 min = self.Min, max = self.Max;
            var below = new Vector3(max.x, min.y + 2 * epsilon, max.z);
            foreach (var c in All())
                if (!c.isTrigger && c.Body() != self.Body() && Overlap(min - new Vector3(0, 0.05f, 0), below, c.Min, c.Max)) return true;
            return false;
        }

        /// <summary>Moves the bodies axis by axis, stopping them at solid faces, then sends trigger and collision messages.</summary>
        internal static void Step()
        {
            var colliders = All();
            var bodies = new Dictionary<Collider, Rigidbody>();
            var boxes = new Dictionary<Collider, (Vector3 min, Vector3 max)>();
            foreach (var c in colliders)
            {
                bodies[c] = c.Body();
                boxes[c] = (c.Min, c.Max);
            }
            var newContacts = new HashSet<(Collider, Collider)>();
            foreach (var g in Engine.Active())
            {
                var body = g.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic) continue;
                Vector3 move = body.velocity * Time.deltaTime;
                for (int axis = 0; axis < 3; axis++)
                {
                    float d = move[axis];
                    if (d == 0) continue;
                    Collider hit = null, mover = null;
                    foreach (var own in g.components)
                    {
                        if (!(own is Collider m) || !m.enabled || m.isTrigger) continue;
                        Vector3 min = m.Min, max = m.Max;
                        foreach (var other in colliders)
                        {
                            var box = boxes[other];
                            if (other.isTrigger || bodies[other] == body || !Overlap(min, max, box.min, box.max, axis)) continue;
                            float limit = d > 0 ? box.min[axis] - max[axis] : box.max[axis] - min[axis];
                            if (d > 0 ? limit > -epsilon && limit < d : limit < epsilon && limit > d)
                            {
                                d = d > 0 ? System.Math.Max(limit, 0) : System.Math.Min(limit, 0);
                                hit = other;
                                mover = m;
                            }
                        }
                    }
                    Vector3 p = g.transform.position;
                    p[axis] += d;
                    g.transform.position = p;
                    if (hit != null)
                    {
                        Vector3 v = body.velocity;
                        v[axis] = 0;
                        body.velocity = v;
                        newContacts.Add((mover, hit));
                    }
                }
                foreach (var c in colliders) if (bodies[c] == body) boxes[c] = (c.Min, c.Max);
            }
            foreach (var (mover, hit) in newContacts)
                if (!contacts.Contains((mover, hit)))
                {
                    Engine.SendToObject(mover.gameObject, "OnCollisionEnter", new Collision { gameObject = hit.gameObject });
                    Engine.SendToObject(hit.gameObject, "OnCollisionEnter", new Collision { gameObject = mover.gameObject });
                }
            contacts = newContacts;

            var newTouching = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
            {
                if (bodies[a] == null) continue;
                foreach (var b in colliders)
                {
                    if ((!a.isTrigger && !b.isTrigger) || bodies[a] == bodies[b] || (bodies[b] != null && b.id < a.id)) continue;
                    if (!Overlap(boxes[a].min, boxes[a].max, boxes[b].min, boxes[b].max)) continue;
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    newTouching.Add(pair);
                    // No OnTriggerExit is sent when a pair stops overlapping, and no
                    // OnCollisionStay or OnCollisionExit is sent above, unlike Unity.
                    string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                    Engine.SendToObject(a.gameObject, message, b);
                    Engine.SendToObject(b.gameObject, message, a);
                }
            }
            touching = newTouching;
        }
    }
}
