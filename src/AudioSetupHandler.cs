/// <summary>
/// Sets the fight's audio up: the volumes of the game's settings.
/// </summary>
public class AudioSetupHandler : UnityEngine.MonoBehaviour
{
	public void SetupAudio(LevelController a_levelController)
	{
		GameConfig l_config = a_levelController.GameMgr.CurrentGameConfig;
		MasterAudio.MasterVolumeLevel = l_config.Sfx;
		MasterAudio.PlaylistMasterVolume = l_config.Music;
	}
}
