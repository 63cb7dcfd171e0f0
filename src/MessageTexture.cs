/*
 * Shows a tutorial message with two labels and a list of attack entries whose sprites switch
 * between a normal and an active sprite name. Start puts every entry in its normal look, sets its
 * localized upper-case label and localizes the second message. Play then highlights one entry and
 * plays the matching animation.
 */
using UnityEngine;
using System.Collections.Generic;
using I2.Loc;

public class MessageTexture : MonoBehaviour
{
    [SerializeField]
    private UILabel m_label1;

    [SerializeField]
    private UILabel m_label2;
    [SerializeField]
    private string m_Message2 = string.Empty;

    [System.Serializable]
    class SpriteChange
    {

        [SerializeField]
        private string m_AttackName;
        [SerializeField]
        private UILabel m_label;
        [SerializeField]
        private string m_labelText = string.Empty;
        [SerializeField]
        private UISprite[] m_ActiveSprite;

        [SerializeField]
        private string m_Normal = string.Empty;
        [SerializeField]
        private string m_Active = string.Empty;


        public void OnChangeSprite(bool _flag)
        {
            for (int i = 0; i < m_ActiveSprite.Length; i++)
            {
                if (_flag)
                {
                    m_ActiveSprite[i].spriteName = m_Active;
                }
                else
                {
                    m_ActiveSprite[i].spriteName = m_Normal;
                }
            }
        }
        public void onSetLabelText()
        {
            m_label.text = I2.Loc.ScriptLocalization.Get(m_labelText).ToUpper();
        }
    }

    [SerializeField]
    List<SpriteChange> m_spriteChange;
    [SerializeField]
    private PlayAnimationSet m_Animation;
    private string m_normalArrow = "Arrrow_Normal";
    private string m_activeArrow = "Arrrow_Active";

    public PlayAnimationSet GetAnimation
    {
        get { return m_Animation; }
    }
    public string SetMessageLabel1
    {
        set { m_label1.text = value; }
    }
    void Start()
    {
        if (m_spriteChange != null)
        {
            for (int i = 0; i < m_spriteChange.Count; i++)
            {
                m_spriteChange[i].OnChangeSprite(false);
                m_spriteChange[i].onSetLabelText();
            }
        }
        m_label2.text = ScriptLocalization.Get(m_Message2);
    }

    void Update()
    {
    }
    public void OnReset()
    {
        m_Animation.OnReset();
    }
    public void PlayAnimation()
    {
        m_Animation.ISPlayStart = true;
    }
    /// <summary>
    /// Entry index minus 2 is highlighted, so animation index 2 maps to the first entry and 5 to
    /// the fourth. The index must be at least 2 and no more than the entry count plus one, or the
    /// lookup throws. Entries are not switched back to normal here.
    /// </summary>
    public void Play(int index)
    {
        if (m_spriteChange != null)
        {
            m_spriteChange[index - 2].OnChangeSprite(true);
        }

        m_Animation.playForward(index, true);
    }
}
