// Stands in for the fighting engine: where the fighters stand when the round starts.
namespace Custom.UFE
{
    public class RoundOptions
    {
        public float p1XPosition;
        public float p2XPosition;
    }
}
