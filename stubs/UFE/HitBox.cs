// Stands in for the fighting engine: a hit box and the body part it covers.
namespace Custom.UFE
{
    public class HitBox
    {
        public BodyPart bodyPart = BodyPart.body;
    }
}
