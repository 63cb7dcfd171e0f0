/*
 * Shows or hides a league's fights and league UI together. The background collider is enabled only
 * while they are visible, and the object itself is activated on every call.
 */
using UnityEngine;

public class LeaguesVisibilioty : MonoBehaviour
{
    [SerializeField] private GameObject m_fightsRoot;
	[SerializeField] private GameObject m_panBgsRoot;
    [SerializeField] private GameObject m_leagueUI;
	[SerializeField] private BoxCollider m_bgCollider;

    public void SetLeagueFightsVisibility(bool a_visible)
    {
        gameObject.SetActive(true);
        m_fightsRoot.SetActive(a_visible);
        m_leagueUI.SetActive(a_visible);
        if (a_visible)
        {
        m_bgCollider.enabled = true;
        }
        else
        {
        m_bgCollider.enabled = false;
        }
    }
}
