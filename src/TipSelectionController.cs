/*
 * On start, fills the label with a localized tip from the game manager, or with a fixed loading
 * tip during the in-game tutorial.
 */
using UnityEngine;
using SecureData;

public class TipSelectionController : MonoBehaviour {

    [SerializeField]
    private UILabel m_label;

	// Use this for initialization
	void Start () {

		if(!GameManager.Instance.ISInGameFTUE)
		{
	        m_label.text = I2.Loc.ScriptLocalization.Get(GameManager.Instance.Tips.GetTip(new eTipType[1]), false);
		}
		else
		{
			m_label.text = I2.Loc.ScriptLocalization.Get("KEY_LOADING_TIP_11", false);
		}
	}
}
