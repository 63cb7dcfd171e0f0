// Stand-in for the Facebook story-sharing wrapper: no Facebook here; shares are printed and recorded, and nothing is posted.
using System.Collections.Generic;
using UnityEngine;

public static class FBStoryShare
{
    private static List<string> m_shares = new List<string>();

    /// <summary>Stories asked for, oldest first.</summary>
    public static List<string> Shares
    {
        get { return m_shares; }
    }

    /// <summary>Records the "zombie bought" story; nothing is posted.</summary>
    public static void ShareZombieBought(string a_zombieKey)
    {
        m_shares.Add("ZombieBought:" + a_zombieKey);
        Debug.Log("Facebook: story zombie bought " + a_zombieKey + " (not posted)");
    }
}
