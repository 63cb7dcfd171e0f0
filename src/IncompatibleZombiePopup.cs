using System;
using I2.Loc;
using SecureData;
using UnityEngine;

/// <summary>
/// Opened by the pre-fight screen when the selected zombie may not enter the fight (another zombie
/// or class is asked for). It leads to the lab, or, when the fight allows a try-out and the zombie
/// asked for has try-outs left, lends that zombie for the fight.
/// </summary>
public class IncompatibleZombiePopup : RG.POPUP.PopUp
{
	[SerializeField]
	private UILabel m_labMessage;

	[SerializeField]
	private GameObject m_tryOutBtn;

	private Action m_onStoreClicked;

	private Action m_onTryOutClicked;

	private AbstractZombieConfig m_tryOutZombieConfig;

	/// <summary>Whether a try-out zombie is offered.</summary>
	public bool IsTryOut
	{
		get { return m_tryOutZombieConfig != null; }
	}

	/// <summary>The zombie lent for the fight, or null.</summary>
	public AbstractZombieConfig TryOutZombieConfig
	{
		get { return m_tryOutZombieConfig; }
	}

	/// <summary>
	/// Finds the try-out zombie and shows the message for a zombie or a class, with or without the
	/// try-out.
	/// </summary>
	public void SetPopUp(Action a_onStoreClicked, Action a_onTryOutClicked)
	{
		m_onStoreClicked = a_onStoreClicked;
		m_onTryOutClicked = a_onTryOutClicked;
		FightModeBase l_fight = GameManager.Instance.CurrentFightMode;
		bool l_isSpecific = l_fight.ZombieId != "NULL";
		m_tryOutZombieConfig = GetTryOutZombieConfig(l_fight, l_isSpecific);
		string l_key;
		if (l_isSpecific)
		{
			l_key = IsTryOut ? StringIdentifier.KEY_INCOMPATIBLE_ZOMBIE_TRY_OUT_ALERT : StringIdentifier.KEY_INCOMPATIBLE_ZOMBIE_STORE_ALERT;
		}
		else
		{
			l_key = IsTryOut ? StringIdentifier.KEY_INCOMPATIBLE_ZOMBIE_CLASS_TRY_OUT_ALERT : StringIdentifier.KEY_INCOMPATIBLE_ZOMBIE_CLASS_STORE_ALERT;
		}
		m_labMessage.text = ScriptLocalization.Get(l_key);
		m_tryOutBtn.SetActive(IsTryOut);
	}

	/// <summary>
	/// The lab button; its handler closes the popup.
	/// </summary>
	public void OnStoreClicked()
	{
		m_onStoreClicked();
	}

	/// <summary>
	/// The try-out button: the fight starts with the lent zombie.
	/// </summary>
	public void OnTryOutClicked()
	{
		Close();
		m_onTryOutClicked();
	}

	/// <summary>
	/// A fight that allows a try-out lends the zombie it asks for, or the first zombie of the class
	/// it asks for, while that zombie has try-outs left; otherwise none.
	/// </summary>
	private AbstractZombieConfig GetTryOutZombieConfig(FightModeBase a_fight, bool a_isSpecific)
	{
		FightMode l_fight = a_fight as FightMode;
		if (l_fight == null || l_fight.IsTryOutEnable == false)
		{
			return null;
		}
		ZombieConfigManager l_configMgr = GameManager.Instance.PlayerProfile.ZombieConfigMgr;
		AbstractZombieConfig l_config = null;
		if (a_isSpecific)
		{
			l_config = l_configMgr.GetZombieConfigByKey(a_fight.ZombieId);
		}
		else
		{
			foreach (AbstractZombieConfig l_classConfig in l_configMgr.GetAllZombieConfigsOfType(a_fight.ZombieClass).Values)
			{
				l_config = l_classConfig;
				break;
			}
		}
		return l_config != null && l_config.MyZombie.TryOutCount > 0 ? l_config : null;
	}
}
