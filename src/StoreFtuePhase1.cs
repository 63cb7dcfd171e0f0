using UnityEngine;

/// <summary>
/// A lab tutorial's first phase: the character asks for a card of the phase's tab (a zombie in the
/// zombie store tutorial, an armour in the armour tutorial); it ends when such a card is opened. Given
/// a card's key, the phase points at that zombie card and makes it the one clickable card of the list
/// the store tutorial has locked.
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

	[SerializeField]
	private UIGrid m_grid;

	[SerializeField]
	private string m_cardKey;

	[SerializeField]
	private CallToAction m_cardCTA;

	protected override void OnEnable()
	{
		m_menuFtueMag.GetLabManager.OnFtueCardClick += OnCardClick;
		m_npcMessage.SetCharacter = StringIdentifier.NPC_LUCREZIA_SMALL;
		m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get(m_message);
		m_npcMessage.ShowMessage();
		if (!string.IsNullOrEmpty(m_cardKey))
		{
			// After the store tutorial has locked the cards (on the frame after it starts).
			Invoke("PointAtCard", 0.1f);
		}
	}

	protected override void OnDisable()
	{
		m_menuFtueMag.GetLabManager.OnFtueCardClick -= OnCardClick;
	}

	private void PointAtCard()
	{
		foreach (Transform l_child in m_grid.transform)
		{
			LabZombieItemStructure l_card = l_child.GetComponent<LabZombieItemStructure>();
			if (l_card != null && l_card.Key == m_cardKey)
			{
				l_card.DisabledBg = false;
				l_child.GetComponent<BoxCollider>().enabled = true;
				m_cardCTA.m_Parent = l_child.gameObject;
				m_cardCTA.gameObject.SetActive(true);
				m_cardCTA.StartCallToAction = true;
			}
		}
	}

	private void OnCardClick(eStoreTab a_tab)
	{
		if (a_tab == m_tab)
		{
			m_cardCTA.StartCallToAction = false;
			m_cardCTA.gameObject.SetActive(false);
			m_npcMessage.OnReset();
			EndPhase();
		}
	}
}
