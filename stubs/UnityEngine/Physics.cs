// Stands in for the Unity engine: colliders, rays and Physics (no physics runs: rays hit nothing).
namespace UnityEngine
{
    /// <summary>A collision shape: an enabled flag.</summary>
    public class Collider : Component
    {
        internal bool m_enabled = true;

        /// <summary>Whether the collider takes part (in touches and collisions).</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }

    /// <summary>A box collision shape.</summary>
    public class BoxCollider : Collider
    {
        /// <summary>Box size.</summary>
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>Box centre in local space.</summary>
        public Vector3 center { get; set; }
    }

    /// <summary>A ray: an origin and a direction.</summary>
    public struct Ray
    {
        private Vector3 m_origin;
        private Vector3 m_direction;

        public Ray(Vector3 a_origin, Vector3 a_direction)
        {
            m_origin = a_origin;
            m_direction = a_direction.normalized;
        }
    }

    /// <summary>What a ray hit.</summary>
    public struct RaycastHit
    {
        /// <summary>The collider hit.</summary>
        public Collider collider { get; internal set; }
    }

    /// <summary>Physics queries (no physics runs here).</summary>
    public static class Physics
    {
        /// <summary>Casts a ray; nothing is hit here.</summary>
        public static bool Raycast(Ray a_ray, out RaycastHit a_hitInfo)
        {
            a_hitInfo = new RaycastHit();
            return false;
        }
    }
}
