// Stands in for the fighting engine: a character's walking speed, friction and reach.
namespace Custom.UFE
{
    public class PhysicsData
    {
        public float moveForwardSpeed = 5f;
        public float moveBackSpeed = 4f;
        public float friction = 10f;
        public float AvgHitReach = 1f;
    }
}
