/// <summary>
/// The game's scenes. SceneIdentifier gives each one its scene name; the arenas double as UFE
/// stages and are named in the fight and league data by member name (arena_id).
/// </summary>
public enum eScene
{
	LAUNCH_SCENE,
	LOADING_SCENE,
	MENU_SCENE,
	FIGHT_SCENE,
	INGAME_UI,
	ARENA_SALVAGE,
	ARENA_GRAVEYARD,
	ARENA_SEWER,
	/// <summary>
	/// No scene: the default when an arena value does not parse.
	/// </summary>
	MAX
}
