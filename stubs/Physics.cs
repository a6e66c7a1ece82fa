// Stand-in for the Unity engine's physics (UnityEngine): colliders as world-axis boxes (rotation
// ignored), raycasts, penetration depth, and rigidbodies that integrate forces and torques.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        protected abstract Vector3 Size { get; }
        /// <summary>
        /// A box on the world axes with the transform's rotation ignored, unlike Unity, whose
        /// bounds enclose the rotated collider.
        /// </summary>
        public Bounds bounds => BoundsAt(transform.position);
        internal Bounds BoundsAt(Vector3 position) =>
            new Bounds(position + Vector3.Scale(transform.lossyScale, center), Vector3.Scale(transform.lossyScale, Size));
        /// <summary>
        /// Clamps to the bounds box for every collider type, where Unity returns the nearest point
        /// on the actual shape, such as a sphere's surface.
        /// </summary>
        public Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 min = bounds.min, max = bounds.max;
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        protected override Vector3 Size => size;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        protected override Vector3 Size => Vector3.one * 2 * radius;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        public int direction = 1;
        protected override Vector3 Size
        {
            get
            {
                var s = Vector3.one * 2 * radius;
                s[direction] = Mathf.Max(height, 2 * radius);
                return s;
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// The nearest collider that the ray enters.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (var c in Host.Live<Collider>())
            {
                float near = 0, far = float.PositiveInfinity;
                Vector3 min = c.bounds.min, max = c.bounds.max;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (ray.direction[i] == 0)
                    {
                        if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float a = (min[i] - ray.origin[i]) / ray.direction[i], b = (max[i] - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                // A ray that starts inside a box gets near = 0 and counts as a hit at its origin,
                // unlike Unity, which does not detect colliders that contain the ray's origin.
                if (near <= far && near < best)
                {
                    best = near;
                    hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
                }
            }
            return hit.collider != null;
        }

        /// The least distance that moves colliderA, at positionA, out of colliderB, at positionB,
        /// and that direction.
        public static bool ComputePenetration(Collider colliderA, Vector3 positionA, Quaternion rotationA,
            Collider colliderB, Vector3 positionB, Quaternion rotationB, out Vector3 direction, out float distance) =>
            Overlap(colliderA.BoundsAt(positionA), colliderB.BoundsAt(positionB), out direction, out distance);

        internal static bool Overlap(Bounds a, Bounds b, out Vector3 direction, out float distance)
        {
            direction = Vector3.zero;
            distance = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float down = a.max[i] - b.min[i], up = b.max[i] - a.min[i], depth = Math.Min(down, up);
                if (depth <= 0)
                {
                    direction = Vector3.zero;
                    distance = 0;
                    return false;
                }
                if (depth < distance)
                {
                    distance = depth;
                    direction = Vector3.zero;
                    direction[i] = down < up ? -1 : 1;
                }
            }
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
        public bool freezeRotation;
        public Vector3 velocity, angularVelocity;
        Vector3 force, torque;
        /// <summary>
        /// The mode is ignored, so every force waits for the next Step, where Unity applies Impulse
        /// and VelocityChange to the velocity at once.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) => force += f;
        public void AddTorque(Vector3 t) => torque += t;

        internal void Step(float dt)
        {
            velocity = (velocity + force / mass * dt) * Mathf.Clamp01(1 - drag * dt);
            // Torque is divided by mass, where Unity uses the body's inertia tensor.
            angularVelocity = (angularVelocity + torque / mass * dt) * Mathf.Clamp01(1 - angularDrag * dt);
            if (angularVelocity.magnitude > maxAngularVelocity)
                angularVelocity = angularVelocity / angularVelocity.magnitude * maxAngularVelocity;
            force = torque = Vector3.zero;
        }
    }
}
