// Stands in for the fighting engine: the body parts its hit boxes cover.
namespace Custom.UFE
{
    public enum BodyPart
    {
        body,
        head
    }
}
