// Stands in for the fighting engine: a basic move (pose or reaction) and its length in frames.
namespace Custom.UFE
{
    public class BasicMoveInfo
    {
        public eAnimationMovesState m_eAnimationMovesState;
        public int totalFrames;

        public BasicMoveInfo(eAnimationMovesState a_state, int a_totalFrames)
        {
            m_eAnimationMovesState = a_state;
            totalFrames = a_totalFrames;
        }
    }
}
