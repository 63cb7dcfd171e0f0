/// <summary>
/// When a challenge is judged: NO_CONDITION as soon as it is met in the fight, GAME_INIT when the
/// fight starts, FIGHT_END at the end whatever the result, WIN/FINISHINGMOVE/WINCONDITION only
/// after a win. COMPLETE is the fallback for a cell that names none of these.
/// </summary>
public enum eSecObjFightEndCondition
{
	NO_CONDITION,
	GAME_INIT,
	FIGHT_END,
	WIN,
	FINISHINGMOVE,
	WINCONDITION,
	COMPLETE
}
