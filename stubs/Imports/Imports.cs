// Stands in for namespaces of code missing from the first commit (SecureDataConstants, QuickStats,
// GamePlayAttributes, Engine3d, DBDefinitions). The game imports them and uses nothing from them.
namespace SecureDataConstants
{
}

namespace QuickStats
{
}

namespace GamePlayAttributes
{
}

namespace Engine3d
{
}

namespace DBDefinitions
{
}
