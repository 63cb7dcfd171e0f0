// Stand-in for the Upsight placement wrapper: no ad network here; content requests are printed and recorded, and nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public class AddPlacement
{
    private static AddPlacement m_instance;

    private List<string> m_requests = new List<string>();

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

    /// <summary>Placements asked for, oldest first.</summary>
    public List<string> Requests
    {
        get { return m_requests; }
    }

    /// <summary>Records the placement; no content is shown.</summary>
    public void ContentRequest(string a_placement)
    {
        m_requests.Add(a_placement);
        Debug.Log("Upsight: content request " + a_placement + " (nothing shown)");
    }
}
