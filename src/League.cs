/// <summary>
/// The leagues in the order of League/LeagueInfo, so a value indexes the league manager's ModeList.
/// </summary>
public enum League
{
	SEWER_LEAGUE
}
