/*
 * Each time the object is enabled, hides every sprite object and then shows one of the first two,
 * chosen by the game manager's canister path. It also sets the label to the localized text for the
 * matching key.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteChange : MonoBehaviour
{
    #region SERIALIZABLE PROPERTIES
    [SerializeField]
    private List<GameObject> m_spriteObj;

    [SerializeField]
    private List<string> m_labelObjString;

    [SerializeField]
    private UILabel m_labelObj;
    #endregion

    #region CLASS PROPERTIES
    string ChangeText
    {
        set
        {
            // Without a label the text change is skipped.
            if (m_labelObj != null)
                m_labelObj.text = I2.Loc.ScriptLocalization.Get(value, false);
        }
    }
    #endregion

    #region UNITY METHODS
    void OnEnable()
    {
        OnReset();

        // Index 0 goes with "Normal" and index 1 with "Turkey", so m_spriteObj needs at least two
        // entries; a label key is used only when one exists at the same index.
        if ("Normal".Equals(SecureData.GameManager.Instance.CanisterPath))
        {
            m_spriteObj[0].SetActive(true);
            if (m_labelObjString != null && m_labelObjString.Count > 0)
                ChangeText = m_labelObjString[0];
        }
        else if ("Turkey".Equals(SecureData.GameManager.Instance.CanisterPath))
        {
            m_spriteObj[1].SetActive(true);
            if (m_labelObjString != null && m_labelObjString.Count > 1)
                ChangeText = m_labelObjString[1];
        }
        else
        {
            // Any other path leaves both hidden, as OnReset already left them.
            m_spriteObj[0].SetActive(false);
            m_spriteObj[1].SetActive(false);
        }
    }
    #endregion

    #region CLASS METHODS
    void OnReset()
    {
        for (int i = 0; i < m_spriteObj.Count; i++)
        {
            m_spriteObj[i].SetActive(false);
        }
    }
    #endregion
}
