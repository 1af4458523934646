// Stands in for Unity's 2D physics: bodies, colliders and joints hold their values and nothing is
// simulated. Contacts come from the host through Host.Touch and Host.Part.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>Degrees a second, counter-clockwise.</summary>
        public float angularVelocity;

        /// <summary>The body has unit inertia and takes the torque at once: the spin changes by it, radians to degrees.</summary>
        public void AddTorque(float torque)
        {
            angularVelocity += torque * Mathf.Rad2Deg;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = .5f;
    }

    /// <summary>What a collision message tells of the other collider.</summary>
    public class Collision2D
    {
        private readonly Collider2D collider;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }

    public class AnchoredJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        /// <summary>The joint's point in the connected body's frame.</summary>
        public Vector2 connectedAnchor;
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
        public JointMotor2D motor;
    }

    public class FixedJoint2D : AnchoredJoint2D
    {
    }

    public struct JointMotor2D
    {
        public float motorSpeed;

        public override string ToString()
        {
            return "motorSpeed " + motorSpeed;
        }
    }
}
