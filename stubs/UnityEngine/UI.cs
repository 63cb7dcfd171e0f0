// Stands in for the Unity engine's UI module: two game files import UnityEngine.UI but use none of its types.
namespace UnityEngine.UI
{
}
