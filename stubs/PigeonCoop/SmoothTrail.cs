// Stand-in for Pigeon Coop Toolkit's SmoothTrail (a trail renderer; nothing is drawn here).
namespace PigeonCoopToolkit.Effects.Trails
{
    public class SmoothTrail : TrailRenderer_Base
    {
    }
}
