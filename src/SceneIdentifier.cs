using System.Collections.Generic;

/// <summary>
/// Maps each eScene to the name its scene is saved under, and each arena to its cube map.
/// </summary>
public static class SceneIdentifier
{
	/// <summary>
	/// Scene names by scene. An arena's name is also its UFE stage name.
	/// </summary>
	private static readonly Dictionary<eScene, string> m_sceneNames = new Dictionary<eScene, string>
	{
		{ eScene.LAUNCH_SCENE, "LaunchScene" },
		{ eScene.LOADING_SCENE, "LoadingScene" },
		{ eScene.MENU_SCENE, "MenuScene" },
		{ eScene.FIGHT_SCENE, "FightScene" },
		{ eScene.INGAME_UI, "InGameUI" },
		{ eScene.ARENA_SALVAGE, "Salvage" },
		{ eScene.ARENA_GRAVEYARD, "Graveyard" },
		{ eScene.ARENA_SEWER, "Sewer" }
	};

	/// <summary>
	/// Returns the scene's name, or "" for MAX.
	/// </summary>
	public static string GetSceneString(eScene a_sceneID)
	{
		string l_name;
		return m_sceneNames.TryGetValue(a_sceneID, out l_name) ? l_name : string.Empty;
	}

	/// <summary>
	/// Returns the name of an arena's cube map, e.g. "Salvage_CubeMap".
	/// </summary>
	public static string GetArenaCubeMapString(eScene a_sceneID)
	{
		return GetSceneString(a_sceneID) + "_CubeMap";
	}
}
