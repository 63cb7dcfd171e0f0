/*
 * Stretches and rotates UI sprites so they span from this object to a target object in local
 * space. When the component is enabled and both are set, each sprite's width becomes the distance
 * to the target and its Z rotation becomes the angle from a reference axis, and the fill inversion
 * flag is copied onto it. DoHack instead widens the sprites by a fixed factor.
 */
using UnityEngine;

public class CrackCorrector : MonoBehaviour
{
    public GameObject m_targetObject;

    public UISprite[] m_spriteToStretch;

    public Vector2 m_axis;

    public bool m_invertFill;

    // Use this for initialization
    void Start() {
    
    }

    void OnEnable()
    {
        if(m_spriteToStretch != null && m_targetObject)
        {
            StretchTheDamnThing();
        }

    }

    public void StretchTheDamnThing() {

        // Without a target, every sprite is hidden and the sizes and angles are left unchanged.
        if (null == m_targetObject)
        {
            for (int i = 0; i < m_spriteToStretch.Length; i++)
            {
                m_spriteToStretch[i].gameObject.SetActive(false);
            }
            return;
        }
        for (int i = 0; i < m_spriteToStretch.Length; i++)
        {
            // The distance is truncated to int and the sprite's current height is kept.
            m_spriteToStretch[i].SetDimensions((int)Vector3.Distance(m_targetObject.transform.localPosition, this.gameObject.transform.localPosition), m_spriteToStretch[i].height);
        }

        float l_angle = Vector2.Angle((new Vector2(m_targetObject.transform.localPosition.x, m_targetObject.transform.localPosition.y) - new Vector2(this.transform.localPosition.x, this.transform.localPosition.y)).normalized, m_axis);

        // Vector2.Angle is unsigned (0 to 180), so the sign is flipped when the target lies below.
        // With axis (1,0) and the target 10 units straight down, 90 becomes -90.
        if (this.transform.localPosition.y > m_targetObject.transform.localPosition.y)
        {
            l_angle *= -1;
        }

        
        if (m_targetObject.name == "fight_0")
        {
            l_angle -= 20.0f;
        }

        for (int i = 0; i < m_spriteToStretch.Length; i++)
        {
            m_spriteToStretch[i].transform.localEulerAngles = new Vector3(0, 0, l_angle);

            m_spriteToStretch[i].invert = m_invertFill;
        }
    }

    public void DoHack()
    {
        for (int i = 0; i < m_spriteToStretch.Length; i++)
        {           
            // The width is 1.8 times the distance, truncated, so a distance of 100 gives 180. This
            // method has no target check.
            m_spriteToStretch[i].SetDimensions((int)(Vector3.Distance(m_targetObject.transform.localPosition, this.gameObject.transform.localPosition)*1.8f), m_spriteToStretch[i].height);
        }
    }
}
