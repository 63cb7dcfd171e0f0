// Stand-in for the Facebook story-sharing wrapper: no Facebook here; shares are printed, and nothing is posted.
using UnityEngine;

public static class FBStoryShare
{
    /// <summary>Prints the "zombie bought" story; nothing is posted.</summary>
    public static void ShareZombieBought(string a_zombieKey)
    {
        Debug.Log("Facebook: story zombie bought " + a_zombieKey + " (not posted)");
    }
}
