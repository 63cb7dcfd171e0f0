// Stand-in for the Upsight placement wrapper: no ad network here; content requests are printed, and nothing is shown.
using UnityEngine;

public class AddPlacement
{
    private static AddPlacement m_instance;

    /// <summary>The wrapper, made on first use.</summary>
    public static AddPlacement Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AddPlacement();
            }
            return m_instance;
        }
    }

    /// <summary>Prints the placement; no content is shown.</summary>
    public void ContentRequest(string a_placement)
    {
        Debug.Log("Upsight: content request " + a_placement + " (nothing shown)");
    }
}
