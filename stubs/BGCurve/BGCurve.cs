// Stands in for BG Curve (BansheeGz.BGSpline.Components). The game imports the namespace and uses nothing from it.
namespace BansheeGz.BGSpline.Components
{
}
