// Stand-in for Master Audio (Dark Tonic): no audio device here; it keeps the volumes.
using UnityEngine;

/// <summary>
/// Global, as in the Master Audio versions the game was built with (Gacha3DObj.cs and GachaSpin.cs use it
/// without importing DarkTonic.MasterAudio).
/// </summary>
public class MasterAudio : MonoBehaviour
{
    private static float m_masterVolumeLevel = 1f;
    private static float m_playlistMasterVolume = 1f;

    /// <summary>Volume of all sound effects, 0 to 1.</summary>
    public static float MasterVolumeLevel
    {
        get { return m_masterVolumeLevel; }
        set { m_masterVolumeLevel = value; }
    }

    /// <summary>Volume of all playlists (music), 0 to 1.</summary>
    public static float PlaylistMasterVolume
    {
        get { return m_playlistMasterVolume; }
        set { m_playlistMasterVolume = value; }
    }

    /// <summary>Nothing is heard.</summary>
    public static DarkTonic.MasterAudio.PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
    {
        return new DarkTonic.MasterAudio.PlaySoundResult();
    }

    /// <summary>The playlist asked for last; nothing is heard, but it is recorded.</summary>
    public static string CurrentPlaylistName { get; private set; }

    /// <summary>Plays the named playlist in place of the current one; here it is only recorded.</summary>
    public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true)
    {
        CurrentPlaylistName = playlistName;
    }

    /// <summary>Pauses all sound and music; nothing plays here.</summary>
    public static void PauseEverything()
    {
    }

    /// <summary>Resumes all sound and music; nothing plays here.</summary>
    public static void UnpauseEverything()
    {
    }
}
