// Stands in for More Effective Coroutines (MEC). The game imports the namespace and uses nothing from it.
namespace MEC
{
}
