// Stand-in for the Unity engine: Ray, Plane, RaycastHit and RectOffset.
namespace UnityEngine
{
    public struct Ray
    {
        internal Vector3 origin;
        internal Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance)
        {
            return origin + direction * distance;
        }
    }

    public struct Plane
    {
        private readonly Vector3 m_Normal;
        private readonly float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        public bool Raycast(Ray ray, out float enter)
        {
            float vdot = Vector3.Dot(ray.direction, m_Normal);
            float ndot = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            // Near-parallel rays (dot product below 1e-6) miss here; Unity tests it with
            // Mathf.Approximately against zero, which only rejects dot products far smaller than
            // that.
            if (System.Math.Abs(vdot) < 1E-06f)
            {
                enter = 0f;
                return false;
            }
            enter = ndot / vdot;
            return enter > 0f;
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal float m_Distance;

        public Collider collider
        {
            get { return m_Collider; }
        }
    }

    public class RectOffset
    {
        public int left { get; set; }

        public int right { get; set; }

        internal int top { get; set; }

        internal int bottom { get; set; }

        internal int horizontal
        {
            get { return left + right; }
        }

        internal int vertical
        {
            get { return top + bottom; }
        }
    }
}
