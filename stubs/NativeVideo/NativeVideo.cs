// Stand-in for the native full-screen video player plug-in: no video device here, so a video prints its name and counts as finished at once.
using UnityEngine;

public class NativeVideo : MonoBehaviour
{
    private static NativeVideo m_instance;

    /// <summary>The player, made on first use and kept across scene loads.</summary>
    public static NativeVideo Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject l_object = new GameObject("NativeVideo");
                DontDestroyOnLoad(l_object);
                m_instance = l_object.AddComponent<NativeVideo>();
            }
            return m_instance;
        }
    }

    /// <summary>Prints the video's name; it ends at once.</summary>
    public void PlayVideo(string a_videoName)
    {
        Debug.Log("Video: " + a_videoName);
    }

    /// <summary>Whether a video is on screen; never, as each ends at once.</summary>
    public bool isVideoPlaying()
    {
        return false;
    }
}
