using UnityEngine;

/// <summary>
/// A lab tutorial's first phase: the character asks for a card of the phase's tab (a zombie in the
/// zombie store tutorial, an armour in the armour tutorial); it ends when such a card is opened.
/// </summary>
public class StoreFtuePhase1 : FtuePhaseBase
{
	[SerializeField]
	private MenuFTUEManager m_menuFtueMag;

	[SerializeField]
	private FTUEMessage m_npcMessage;

	/// <summary>The localization key of the message.</summary>
	[SerializeField]
	private string m_message;

	[SerializeField]
	private eStoreTab m_tab;

	protected override void OnEnable()
	{
		m_menuFtueMag.GetLabManager.OnFtueCardClick += OnCardClick;
		m_npcMessage.SetCharacter = StringIdentifier.NPC_LUCREZIA_SMALL;
		m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get(m_message);
		m_npcMessage.ShowMessage();
	}

	protected override void OnDisable()
	{
		m_menuFtueMag.GetLabManager.OnFtueCardClick -= OnCardClick;
	}

	private void OnCardClick(eStoreTab a_tab)
	{
		if (a_tab == m_tab)
		{
			m_npcMessage.OnReset();
			EndPhase();
		}
	}
}
