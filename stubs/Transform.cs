// Stands in for Unity: a 2D transform. A child keeps its place and angle in its parent's frame, so it
// follows the parent's moves and turns.
namespace UnityEngine
{
    public class Transform : Component
    {
        private Vector3 localPosition;
        private float localAngle;
        private Transform parentTransform;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(localPosition, parentTransform.angle);
            set => localPosition = parentTransform == null ? value : Turn(value - parentTransform.position, -parentTransform.angle);
        }

        /// <summary>Only z is kept, read back between 0 and 360.</summary>
        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, (angle % 360 + 360) % 360);
            set => localAngle = value.z - (parentTransform == null ? 0 : parentTransform.angle);
        }

        /// <summary>Setting it keeps the world position and angle, as Unity does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                float worldAngle = angle;
                parentTransform = value;
                position = worldPosition;
                eulerAngles = new Vector3(0, 0, worldAngle);
            }
        }

        private float angle => localAngle + (parentTransform == null ? 0 : parentTransform.angle);

        public void Rotate(Vector3 eulers)
        {
            localAngle += eulers.z;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            degrees *= axis.z;
            position = point + Turn(position - point, degrees);
            localAngle += degrees;
        }

        private static Vector3 Turn(Vector3 v, float degrees)
        {
            float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);
            float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }
}
