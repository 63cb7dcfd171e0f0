using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The redeem screen's popup for a code that gives nothing ("RedeemScreen_Noreward"): an unknown
/// code or one already collected. While it is open the redeem screen's back key only shows a toast;
/// its OK button closes it and gives the back key back.
/// </summary>
public class RedeemScreen_NoReward : PopUp
{
	[SerializeField]
	private GameObject m_okBtn;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(m_okBtn).onClick += OnOkClicked;
	}

	private void OnOkClicked(GameObject a_obj)
	{
		GameManager.m_RedeemRewardPopupIsOn = false;
		Close();
	}
}
