namespace GalneLin
{
	/// <summary>
	/// Wrangler fight: a side fight of a league opened by the wrangler level. It runs, scores and saves
	/// like a grind fight, but has no challenges, and its reward is paid in full the first time only.
	/// </summary>
	public class InGameWranglerMode : InGameGrindFightMode
	{
		public InGameWranglerMode(LevelController a_LvlMgr) : base(a_LvlMgr)
		{
		}

		/// <summary>
		/// The objectives manager is set to this fight, which lists none, before the handlers are
		/// added, so the challenges of the fight played before do not count here.
		/// </summary>
		public override void AddObjectivesScoringAndTextHandlers()
		{
			SecObjMgr.InitializeObjectivesForFight(GameMgr.CurrentFightMode);
			base.AddObjectivesScoringAndTextHandlers();
		}
	}
}
