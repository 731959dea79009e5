// Stand-in for the Unity engine's physics: bodies fall and move by their velocities; no collision geometry,
// so collisions are what the host hands in and Physics.Raycast finds nothing.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        const float FixedStep = 0.02f;

        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        bool asleep;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // Torque here goes through the same scaling as a force, dividing by mass, where Unity
            // divides torque by the body's inertia tensor, so spin rates differ from the engine's.
            angularVelocity += Change(torque, mode);
        }

        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddTorque(new Vector3(x, y, z), mode);
        }

        // A force plus the torque of its lever about the body's position.
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - this.position, force), mode);
        }

        // Rests the body until a force wakes it.
        public void Sleep()
        {
            asleep = true;
            velocity = Vector3.zero;
            angularVelocity = Vector3.zero;
        }

        Vector3 Change(Vector3 amount, ForceMode mode)
        {
            asleep = false;
            switch (mode)
            {
                case ForceMode.Force: return amount / mass * FixedStep;
                case ForceMode.Acceleration: return amount * FixedStep;
                case ForceMode.Impulse: return amount / mass;
                default: return amount;
            }
        }

        internal void Step(float dt)
        {
            if (isKinematic || asleep) { return; }
            // Gravity is fixed at this value here, where Unity reads the adjustable
            // Physics.gravity.
            if (useGravity) { velocity += new Vector3(0f, -9.81f, 0f) * dt; }
            position += velocity * dt;
            float turn = angularVelocity.magnitude;
            if (turn > 0f) { rotation = Quaternion.AngleAxis(turn * dt / Mathf.Deg2Rad, angularVelocity) * rotation; }
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            return false;
        }
    }
}
