// Stands in for the fighting engine: a move being played, with its length, the frame its hit lands, the
// damage factor and gauge it gives, and the frames that link into a combo.
namespace Custom.UFE
{
    public class MoveInfo
    {
        public eAnimationMovesState m_eAnimationMovesState;
        public ButtonPress input;
        public int totalFrames;
        /// <summary>Frame the hit lands; 0 for a move that hits nothing.</summary>
        public int hitFrame;
        public int currentFrame;
        public float damage;
        public float gaugeGain;
        /// <summary>0 to 2 for special moves 1 to 3, -1 for every other move.</summary>
        public int specialIndex = -1;
        public FrameLink[] frameLinks = new FrameLink[0];
    }
}
