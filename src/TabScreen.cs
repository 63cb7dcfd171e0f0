/*
 * Toggle flips the flag and shows or hides the GameObject to match. The first call hides it,
 * because the flag starts true.
 */
using UnityEngine;

public class TabScreen : MonoBehaviour {

    private bool m_toggled = true;

    public bool Toggled 
    {
        get
        {
            return m_toggled;
        }
    }

    public virtual void Toggle()
    {
        m_toggled = !m_toggled;

        this.gameObject.SetActive( m_toggled );
    }

    void OnDestroy()
    {
    }
}
