// Stand-in for Master Audio (Dark Tonic): no audio device here; it keeps the volumes and pause state and records each sound asked for.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global, as in the Master Audio versions the game was built with (Gacha3DObj.cs and GachaSpin.cs use it
/// without importing DarkTonic.MasterAudio).
/// </summary>
public class MasterAudio : MonoBehaviour
{
    private static float m_masterVolumeLevel = 1f;
    private static float m_playlistMasterVolume = 1f;
    private static bool m_isEverythingPaused;
    private static List<string> m_playedSounds = new List<string>();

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

    /// <summary>True between PauseEverything and UnpauseEverything.</summary>
    public static bool IsEverythingPaused
    {
        get { return m_isEverythingPaused; }
    }

    /// <summary>Sound group names asked for, oldest first (variation appended after a colon when given).</summary>
    public static List<string> PlayedSounds
    {
        get { return m_playedSounds; }
    }

    /// <summary>Records the sound; nothing is heard.</summary>
    public static DarkTonic.MasterAudio.PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
    {
        m_playedSounds.Add(string.IsNullOrEmpty(variationName) ? sType : sType + ":" + variationName);
        return new DarkTonic.MasterAudio.PlaySoundResult();
    }

    /// <summary>Pauses all sound and music.</summary>
    public static void PauseEverything()
    {
        m_isEverythingPaused = true;
    }

    /// <summary>Resumes all sound and music.</summary>
    public static void UnpauseEverything()
    {
        m_isEverythingPaused = false;
    }
}
