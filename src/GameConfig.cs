/// <summary>
/// The game's own settings: the build version, and the first launch and the sound volumes, saved
/// through DataSaveUtility.
/// </summary>
public class GameConfig
{
	private const string KEY_SFX_VOLUME = "SfxVolume";
	private const string KEY_MUSIC_VOLUME = "MusicVolume";

	private bool m_isGameFirstLaunch;
	private string m_versionNo = string.Empty;
	private float m_sfx = 1f;
	private float m_music = 1f;

	/// <summary>
	/// Whether this run is the first launch on the device; set by CheckForFirstLaunch.
	/// </summary>
	public bool IsGameFirstLaunch
	{
		get { return m_isGameFirstLaunch; }
	}

	/// <summary>
	/// The running build's version.
	/// </summary>
	public string VersionNo
	{
		get { return m_versionNo; }
		set { m_versionNo = value; }
	}

	/// <summary>
	/// Sound effects volume, 0 to 1; it drives the master volume.
	/// </summary>
	public float Sfx
	{
		get { return m_sfx; }
		set
		{
			m_sfx = value;
			DataSaveUtility.Instance.SetFloat(KEY_SFX_VOLUME, m_sfx);
		}
	}

	/// <summary>
	/// Music volume, 0 to 1; it drives the playlist volume.
	/// </summary>
	public float Music
	{
		get { return m_music; }
		set
		{
			m_music = value;
			DataSaveUtility.Instance.SetFloat(KEY_MUSIC_VOLUME, m_music);
		}
	}

	/// <summary>
	/// A run is the first launch when the launch flag was never saved. The flag is saved at once,
	/// so the next run is not a first launch.
	/// </summary>
	public void CheckForFirstLaunch()
	{
		m_isGameFirstLaunch = !DataSaveUtility.Instance.HasKey(StringIdentifier.FIRST_LAUNCH_INFO_KEY);
		DataSaveUtility.Instance.SetBool(StringIdentifier.FIRST_LAUNCH_INFO_KEY, true);
	}

	/// <summary>
	/// Build updates: nothing in the game reacts to one, so nothing is checked.
	/// </summary>
	public void ManageUpdates()
	{
	}

	/// <summary>
	/// Reads the player's saved sound settings.
	/// </summary>
	public void InitForPlayer()
	{
		m_sfx = DataSaveUtility.Instance.GetFloat(KEY_SFX_VOLUME, 1f);
		m_music = DataSaveUtility.Instance.GetFloat(KEY_MUSIC_VOLUME, 1f);
	}
}
