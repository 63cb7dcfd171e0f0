// Stands in for the fighting engine: the frames of a move during which the next input links into a combo.
namespace Custom.UFE
{
    public class FrameLink
    {
        public int activeFramesBegins;
        public int activeFramesEnds;
    }
}
