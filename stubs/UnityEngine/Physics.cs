// A plain stand-in for the Unity engine, written from the scripts' calls, not Unity's code:
// bodies, box colliders, rays and the camera. Collisions and triggers are not simulated: a host
// delivers them by calling OnCollisionEnter or OnTriggerEnter, as the engine would.
namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>An impulse on a body of mass 1 changes its velocity by the force.</summary>
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);

        internal void Move(float deltaTime)
        {
            if (isKinematic)
                return;
            if (useGravity)
                velocity += Physics.gravity * deltaTime;
            transform.position += velocity * deltaTime;
        }
    }

    /// <summary>Every collider is a box of this size about its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        public Rigidbody attachedRigidbody => rigidbody;

        internal float Top => transform.position.y + size.y / 2;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;
        public Vector3 velocity;

        /// <summary>Moves by motion, but not down into a box under the controller.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position, end = start + motion;
            float bottom = start.y - size.y / 2, lowest = bottom + motion.y;
            isGrounded = false;
            foreach (Collider other in Engine.Scene<Collider>())
            {
                Vector3 o = other.transform.position;
                if (other == this || System.Math.Abs(o.x - end.x) >= (size.x + other.size.x) / 2
                    || System.Math.Abs(o.z - end.z) >= (size.z + other.size.z) / 2)
                    continue;
                if (other.Top <= bottom + 0.001f && other.Top >= lowest)
                {
                    lowest = other.Top;
                    isGrounded = true;
                }
            }
            end.y = lowest + size.y / 2;
            transform.position = end;
            velocity = (end - start) * (1 / Time.deltaTime);
        }
    }

    public class Collision
    {
        public GameObject gameObject;

        /// <summary>The host's report that this object collided with other.</summary>
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public Transform transform => gameObject.transform;
    }

    public struct Ray
    {
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    public static class Physics
    {
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);

        /// <summary>The nearest box along the ray, skipping layer 2 (Ignore Raycast).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.PositiveInfinity;
            foreach (Collider box in Engine.Scene<Collider>())
            {
                if (box.gameObject.layer == 2)
                    continue;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = ray.origin[axis], d = ray.direction[axis];
                    float low = box.transform.position[axis] - box.size[axis] / 2, high = low + box.size[axis];
                    if (d == 0)
                    {
                        if (o < low || o > high)
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (low - o) / d, t2 = (high - o) / d;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (enter <= exit && enter >= 0 && enter < nearest)
                {
                    nearest = enter;
                    hit = new RaycastHit { transform = box.transform, point = ray.origin + ray.direction * enter };
                }
            }
            return hit.transform != null;
        }
    }

    public class Camera : Component
    {
        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main => (Camera)GameObject.FindWithTag("MainCamera").GetComponent(typeof(Camera));

        /// <summary>An orthographic view centred on the camera, one unit a pixel, along its forward.</summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray
        {
            origin = transform.position + transform.TransformDirection(new Vector3(position.x, position.y, 0)),
            direction = transform.forward,
        };
    }
}
