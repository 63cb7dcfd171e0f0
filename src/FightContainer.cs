/// <summary>
/// One stop of a league map, as the scene lays it out; the game reads nothing of it.
/// </summary>
[System.Serializable]
public class FightContainer
{
}
