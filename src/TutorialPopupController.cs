/*
 * Tutorial popup that shows the current fight's description. The play button, the popup's back-key
 * hook and the Escape key all call OnPlayCLicked, which flags in-game FTUE and turns the tutorial
 * fight off.
 */
using UnityEngine;
using I2.Loc;
using SecureData;

public class TutorialPopupController : RG.POPUP.PopUp 
{
	public UILabel m_labFightInfo;


	private void Start () 
	{
		base.Start ();
		SetPopup ();
		// Routes the popup system's back key to the same handler as the play button.
		OnBackKey = OnPlayCLicked;
		
		}
	
	void SetPopup()
	{
		m_labFightInfo.text = ScriptLocalization.Get (GameManager.Instance.CurrentFightMode.DescriptionText);

	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Debug.Log ("BACK KEY PRESSED");
			OnPlayCLicked();
		}
	}

	public void OnPlayCLicked()
	{

		GameManager.Instance.ISInGameFTUE = true;
		// Runs after the FTUE flag is set; this method does not close the popup.
		GameManager.Instance.MyFtueManager.SetTutorialFight (false);
	}

	
}
