// Stand-in for Unity's physics (UnityEngine), not PhysX: axis-aligned box colliders, bodies that
// fall and stop against static colliders, collision-enter messages, ray casts, and wheel
// colliders that only cast down to the ground (no tyre model).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public bool useGravity = true;

        public void AddForce(Vector3 force) => velocity += force / mass * Engine.step;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        /// <summary>
        /// The position is ignored, so no spin results. Unity's AddForceAtPosition also adds torque
        /// when the point is off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);
    }

    // A box: transform.position +/- localScale / 2.
    public class Collider : Component
    {
        internal bool Overlaps(Vector3 at, Collider other)
        {
            Vector3 a = transform.localScale / 2, b = other.transform.localScale / 2, o = other.transform.position;
            return Math.Abs(at.x - o.x) < a.x + b.x && Math.Abs(at.y - o.y) < a.y + b.y && Math.Abs(at.z - o.z) < a.z + b.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public class WheelCollider : Component
    {
        public float steerAngle, motorTorque, brakeTorque, rpm, sidewaysSlip;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public Vector3 center;

        public bool GetGroundHit(out WheelHit hit)
        {
            bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ground, suspensionDistance + radius);
            hit = new WheelHit { point = ground.point, sidewaysSlip = sidewaysSlip };
            return grounded;
        }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            List<Collider> colliders = Engine.Live().OfType<Collider>().ToList();
            foreach (Rigidbody body in Engine.Live().OfType<Rigidbody>().ToList())
            {
                if (body.useGravity) body.velocity.y -= 9.81f * Engine.step;
                Vector3 moved = body.transform.position + body.velocity * Engine.step;
                Collider own = (Collider)body.GetComponent(typeof(Collider));
                if (own && colliders.Any(c => c != own && !c.rigidbody && own.Overlaps(moved, c))) body.velocity = Vector3.zero;
                else body.transform.position = moved;
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((!a.rigidbody && !b.rigidbody) || !a.Overlaps(a.transform.position, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            touching = now;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        // The nearest box that the ray enters within maxDistance; a box holding the origin is passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.Live().OfType<Collider>())
            {
                Vector3 lo = c.transform.position - c.transform.localScale / 2, hi = c.transform.position + c.transform.localScale / 2;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                foreach ((float o, float v, float min, float max) in new[] { (origin.x, d.x, lo.x, hi.x), (origin.y, d.y, lo.y, hi.y), (origin.z, d.z, lo.z, hi.z) })
                {
                    if (Math.Abs(v) < 1e-9f) { if (o < min || o > max) exit = float.NegativeInfinity; continue; }
                    float t1 = (min - o) / v, t2 = (max - o) / v;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter < 0 || enter > exit || enter > maxDistance || enter >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { point = origin + d * enter, distance = enter, transform = c.transform };
            }
            return hitInfo.transform != null;
        }
    }
}
