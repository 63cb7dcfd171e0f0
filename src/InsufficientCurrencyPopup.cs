/*
 * Popup for insufficient currency that flags a dialog as open while it lives, sets
 * IsRemoveAllPopUp, and on the store button runs the registered callback if any, then closes.
 */
using UnityEngine;
using I2.Loc;
using SecureData;
using RG.POPUP;

public class InsufficientCurrencyPopup : PopUp 
{
	private MyDelegates.DelegateVoid m_onStoreClicked;

	public override void Start()
	{
		base.Start ();
		IsRemoveAllPopUp = true;
		GameManager.Instance.ISDialogPop = true;
	}

	void OnDestroy() 
	{
		GameManager.Instance.ISDialogPop = false;
	}

	public void RegisterCallbacks(MyDelegates.DelegateVoid a_onChangeState) 
	{
		m_onStoreClicked = a_onChangeState;
	}

	public void OnStoreClicked()
	{
		if(m_onStoreClicked != null)
		{
			m_onStoreClicked.Invoke ();
		}
		Close ();
	}
}
