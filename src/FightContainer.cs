/// <summary>
/// One stop of a league map, as laid out in the scene: a league fight's icon and the icons of
/// the side fights placed beside it.
/// </summary>
[System.Serializable]
public class FightContainer
{
	/// <summary>The league fight's icon.</summary>
	public FightInfo m_fight;

	/// <summary>Grind and wrangler fight icons placed with it.</summary>
	public FightInfo[] m_sideFights;
}
