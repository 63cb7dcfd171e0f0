// Stands in for Lean (LeanTween/LeanPool/LeanTouch). The game imports the namespace and uses nothing from it.
namespace Lean
{
}
