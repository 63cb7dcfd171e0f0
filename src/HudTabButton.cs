/*
 * Tab button that recolors each object in m_GameObj with the color at the same index in the
 * selected, unselected or disabled arrays. It also switches its UIButton and BoxCollider on or off
 * to match. Toggle flips m_toggled and repaints, while Reset clears it and restores the enabled,
 * unselected look. Every recolor goes through setTweenC, which lands on the target color at once.
 */
using UnityEngine;

public class HudTabButton : MonoBehaviour
{
    public enum HudTab {NONE,BACK,LEVELINFO,ACHIVMENT,INBOX,STORE,ENERGY};
    [SerializeField]
    private GameObject[] m_GameObj;
    [SerializeField]
    private Color32[] m_unselectedColor;
    [SerializeField]
    private Color32[] m_selectedColor;
    [SerializeField]
    private Color32[] m_disabledColor;

    [SerializeField]
    private bool m_toggled = false;

    [SerializeField]
    private BoxCollider m_colider;

    public HudTab m_hudTab;
    private UIButton m_button;
    public bool Toggled
    {
        get { return m_toggled; }
    }

    private void Awake()
    {
        // Reset runs before m_button is fetched, so on this first pass the UIButton checks are
        // skipped and only the colors and collider change.
        Reset();
        m_button = this.gameObject.GetComponent<UIButton>();
    }
    public virtual void Toggle()
    {
        m_toggled = !m_toggled;
        RefreshSprites();
    }
    public virtual void Reset()
    {
        m_toggled = false;
        RefreshSprites();
        SetDisableColor(false);
    }
    public void SetDisableColor(bool flag)
    {
        // The color arrays are read with the same i, so each must be at least as long as
        // m_GameObj; null entries in m_GameObj are skipped.
        for (int i = 0; i < m_GameObj.Length; i++)
        {
            if (m_GameObj[i] != null)
            {
                if (flag)
                {
                    if(m_button != null)
                        m_button.enabled = false;
                    setTweenC(m_GameObj[i], 0.2f, m_disabledColor[i]);
                    m_colider.enabled = false;
                }
                else
                {
                    if (m_button != null)
                        m_button.enabled = true;
                    setTweenC(m_GameObj[i], 0.2f, m_unselectedColor[i]);
                    m_colider.enabled = true;
                }
            }
        }
    }
    private void RefreshSprites()
    {
        for (int i = 0; i < m_GameObj.Length; i++)
        {
            if (m_GameObj[i] != null)
            {
                // Selecting turns the button and collider off, but deselecting here leaves them as
                // they are; only SetDisableColor(false) turns them back on.
                if (m_toggled)
                {
                    if (m_button != null)
                        m_button.enabled = false;
                    m_colider.enabled = false;
                    setTweenC(m_GameObj[i], 0.2f, m_selectedColor[i]);
                }
                else
                {
                    setTweenC(m_GameObj[i], 0.2f, m_unselectedColor[i]);
                }
            }
        }
    }
    void setTweenC(GameObject _obj, float _t, Color32 _c)
    {
        TweenColor t;
        t = TweenColor.Begin(_obj, _t, _c);
        // Setting the tween's value to its end color and disabling it makes the change instant
        // instead of fading over _t seconds.
        t.value = t.to;
        t.enabled = false;
    }
}
