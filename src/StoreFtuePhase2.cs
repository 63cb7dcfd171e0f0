using SecureData;
using UnityEngine;

/// <summary>
/// The zombie store tutorial's second phase, on the zombie's stats screen: the buy button is pointed
/// at while the zombie shown is for sale. Buying it ends the zombie store tutorial (its flag is
/// saved) and the zombie upgrade tutorial follows.
/// </summary>
public class StoreFtuePhase2 : FtuePhaseBase
{
	[SerializeField]
	private MenuFTUEManager m_menuFtueMag;

	[SerializeField]
	private FTUEMessage m_npcMessage;

	/// <summary>The localization key of the message.</summary>
	[SerializeField]
	private string m_message;

	[SerializeField]
	private CallToAction m_buyCallToAction;

	protected override void OnEnable()
	{
		m_menuFtueMag.GetLabManager.OnFtueZombieBuy += OnZombieBuy;
		m_npcMessage.SetCharacter = StringIdentifier.NPC_LUCREZIA_SMALL;
		m_npcMessage.SetMessage = I2.Loc.ScriptLocalization.Get(m_message);
		m_npcMessage.ShowMessage();
	}

	protected override void OnDisable()
	{
		m_menuFtueMag.GetLabManager.OnFtueZombieBuy -= OnZombieBuy;
	}

	/// <summary>The stats screen shows a zombie in a_state: the buy button is pointed at when it is for sale.</summary>
	public void OnNonZombiePurchaseEvent(eStoreItemState a_state)
	{
		bool l_isForSale = a_state == eStoreItemState.NonPurchased;
		m_buyCallToAction.gameObject.SetActive(l_isForSale);
		m_buyCallToAction.StartCallToAction = l_isForSale;
	}

	private void OnZombieBuy()
	{
		GameManager l_game = GameManager.Instance;
		l_game.ISZombieStoreFTUE = false;
		l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreState = false;
		l_game.MyFtueManager.FtuePrefData.SetGetZombieStoreFtueState = ZombieStoreFtueState.ZOMBIE_UPGRADE;
		m_npcMessage.OnReset();
		m_buyCallToAction.StartCallToAction = false;
		m_buyCallToAction.gameObject.SetActive(false);
		EndPhase();
		m_menuFtueMag.GetZombieStoreFtue.SetCurrentState();
	}
}
