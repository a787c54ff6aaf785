// Stand-in of Unity's physics, plain: axis-aligned boxes for colliders, rays against them, and a
// Rigidbody that only takes torque. Not Unity's code.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of size `size` around transform.position + center.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Only position and center count here, so the box ignores the transform's rotation and
        /// scale. Unity's colliders turn and scale with their transform.
        /// </summary>
        internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
        internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
            for (int k = 0; k < 3; k++)
                if (lo[k] >= otherHi[k] || otherLo[k] >= hi[k]) return false;
            return true;
        }
    }

    public class BoxCollider : Collider { }

    /// <summary>
    /// This is an axis-aligned box here, whereas Unity's CharacterController is a capsule.
    /// </summary>
    public class CharacterController : Collider { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;

        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        internal static Collider[] Colliders()
        {
            return Engine.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
        }

        /// <summary>The nearest box that the ray enters within maxDistance; one it starts inside is
        /// passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                Vector3 lo = c.min, hi = c.max;
                float enter = float.MinValue, exit = float.MaxValue;
                int axis = 0;
                for (int k = 0; k < 3 && enter <= exit; k++)
                {
                    float o = ray.origin[k], d = ray.direction[k];
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo[k] || o > hi[k]) exit = float.MinValue;
                        continue;
                    }
                    float t1 = (lo[k] - o) / d, t2 = (hi[k] - o) / d;
                    if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                    if (t1 > enter) { enter = t1; axis = k; }
                    exit = Math.Min(exit, t2);
                }
                if (enter > exit || enter <= 0 || enter > maxDistance || enter >= hitInfo.distance) continue;
                var normal = new Vector3();
                if (axis == 0) normal.x = -Math.Sign(ray.direction.x);
                else if (axis == 1) normal.y = -Math.Sign(ray.direction.y);
                else normal.z = -Math.Sign(ray.direction.z);
                hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * enter, normal = normal, distance = enter };
            }
            return hitInfo.collider != null;
        }
    }

    public enum ForceMode { Acceleration = 5 }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        /// <summary>Torque in local space, turned into world space; as an acceleration it is applied
        /// for the frame's time. The spin stays under maxAngularVelocity.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // The mode argument is ignored, and the spin changes at once by the torque times
            // Time.deltaTime. Unity applies the torque at its next physics step.
            angularVelocity = angularVelocity + transform.rotation * torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity)
                angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }
}
