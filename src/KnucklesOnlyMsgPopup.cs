/*
 * Plays the knuckles-only intro message with an NPC texture, closes the popup when the message
 * ends, and saves a flag that the message has been shown.
 */
using UnityEngine;
using I2.Loc;

public class KnucklesOnlyMsgPopup : RG.POPUP.PopUp 
{
	public LeagueUnlockMsgController m_knucklesOnlyFirstTimeMsg;

	public override void Start()
	{
		base.Start ();
	}

	public void SetPopup()
	{
		string key = ScriptLocalization.Get ("KNCKLSONLY_INTRO");
		m_knucklesOnlyFirstTimeMsg.LoadTexture ("npc1_Lucrezia");
		m_knucklesOnlyFirstTimeMsg.SetAnim (ref key);
		m_knucklesOnlyFirstTimeMsg.CallBackOnOkClicked = null;
		m_knucklesOnlyFirstTimeMsg.CallBackOnMsgOver = Onclose;

		// Saved as soon as the message is set up, before the player has seen it finish.
		DataSaveUtility.Instance.SetBool("key_KnucklesOnlyMsgShownAtPrefight", true);
	}

	private void Onclose()
	{
		Close ();
	}
}
