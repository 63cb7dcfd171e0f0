using UnityEngine;

/// <summary>
/// Loads the game's scenes by their eScene, in the given style.
/// </summary>
public class LoadingManager
{
	/// <summary>
	/// Loads a scene: direct styles replace the loaded scenes, additive ones add to them.
	/// </summary>
	public void LoadScene(eScene a_scene, eLoadStyle a_style)
	{
		string l_sceneName = SceneIdentifier.GetSceneString(a_scene);

		switch (a_style)
		{
			case eLoadStyle.LOAD_DIRECT:
				Application.LoadLevel(l_sceneName);
				break;
			case eLoadStyle.LOAD_ASYNC:
				Application.LoadLevelAsync(l_sceneName);
				break;
			case eLoadStyle.LOAD_ADDITIVE:
				Application.LoadLevelAdditive(l_sceneName);
				break;
			case eLoadStyle.LOAD_ASYNC_ADDITIVE:
				Application.LoadLevelAdditiveAsync(l_sceneName);
				break;
		}
	}

	/// <summary>
	/// Replaces the current scene with the loading scene, then loads the target scene in the given
	/// style; an additive target removes the loading scene's contents ("(Loading Scene)") once it
	/// is ready.
	/// </summary>
	public void LoadSceneWithLoading(eScene a_scene, eLoadStyle a_style, eScene a_loadingScene)
	{
		LoadScene(a_loadingScene, eLoadStyle.LOAD_DIRECT);
		LoadScene(a_scene, a_style);
	}
}
