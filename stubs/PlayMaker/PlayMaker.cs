// Stands in for PlayMaker (HutongGames.PlayMaker). The game imports the namespace and uses nothing from it.
namespace HutongGames.PlayMaker
{
}
