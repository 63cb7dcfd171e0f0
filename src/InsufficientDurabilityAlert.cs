/*
 * Alert for low durability that shows the armor and the weapon of the selected zombie config with
 * their battle-use meters, single recharge prices and a combined recharge-all price. Start reads
 * the config and calls SetScreen. Each recharge button passes the affected equipment to the
 * callback set through RechargeClicked, then calls SetScreen again so the display reflects any
 * change. Recharge-all appears only when both pieces are equipped and both need a refill.
 */
using UnityEngine;
using GamePlayAttributes;
using I2.Loc;

public class InsufficientDurabilityAlert : RG.POPUP.PopUp 
{
	[SerializeField]
	private GameObject m_armorDurability;
	[SerializeField]
	private GameObject m_armorNotEquipped;
	[SerializeField]
	private UILabel m_labArmorName;
	[SerializeField]
	private UILabel m_labArmorLvl;
	[SerializeField]
	private UIBuyBtnHandler m_btnArmorRecharge;
	[SerializeField]
	private BattleUseStructure m_armorBattleUse;

	[SerializeField]
	private GameObject m_weaponDurability;
	[SerializeField]
	private GameObject m_weaponNotEquipped;
	[SerializeField]
	private UIBuyBtnHandler m_btnWeaponRecharge;
	[SerializeField]
	private UIBuyBtnHandler m_btnRechargeAll;
	[SerializeField]
	private UILabel m_labWeaponName;
	[SerializeField]
	private UILabel m_labWeaponLvl;
	[SerializeField]
	private BattleUseStructure m_weaponBattleUse;

	private MyDelegates.DelegateVoidSingleParam<Equipment> m_onRechargeClicked;
	private AbstractZombieConfig m_playerEquippedZombieConfig;

	/// <summary>
	/// Write-only; the popup invokes this once per equipment piece being recharged.
	/// </summary>
	public MyDelegates.DelegateVoidSingleParam<Equipment> RechargeClicked { set { m_onRechargeClicked = value; } }

	public override void Start()
	{
		base.Start ();

		m_playerEquippedZombieConfig = SecureData.GameManager.Instance.PlayerProfile.ZombieConfigMgr.SelectedZombieConfig;

		SetScreen ();
	}

	void OnDestroy()
	{
		m_onRechargeClicked = null;
	}

	private void SetScreen()
	{
		int l_totalcost = 0;
		// Set when either piece is missing or needs no refill; any such case hides recharge-all.
		bool isArmorAndWeaponRfillNotRequired = false;

		if (m_playerEquippedZombieConfig.MyArmor == null)
		{
			m_armorNotEquipped.SetActive (true);
			m_armorDurability.SetActive (false);
			isArmorAndWeaponRfillNotRequired = true;
		}
		else
		{
			m_armorNotEquipped.SetActive (false);
			m_armorDurability.SetActive (true);

			m_labArmorName.text = ScriptLocalization.Get (m_playerEquippedZombieConfig.MyArmor.Name).ToUpper();
			// LevelIndex is zero-based, so index 0 shows as level 1.
			m_labArmorLvl.text = ScriptLocalization.Get ("KEY_LVL") + " " + (m_playerEquippedZombieConfig.MyArmor.CurrentUpgrade.LevelIndex + 1);

			m_armorBattleUse.SetBattleUseProgressMeter (m_playerEquippedZombieConfig.MyArmor.CurrentLevelTotalSlots, 
														m_playerEquippedZombieConfig.MyArmor.BattleSlots, 
														null);

			// A refill is needed when used slots remain: with 5 total and 3 battle slots, 5 - 3 =
			// 2 > 0, so the price is shown and added to the total.
			if(m_playerEquippedZombieConfig.MyArmor.CurrentLevelTotalSlots - m_playerEquippedZombieConfig.MyArmor.BattleSlots > 0)
			{
				m_btnArmorRecharge.SetPrice (m_playerEquippedZombieConfig.MyArmor.CurrentBattleUse.RefilTimerCost);
				l_totalcost += GetCost(m_playerEquippedZombieConfig.MyArmor.CurrentBattleUse.RefilTimerCost);
			}
			else
			{
				isArmorAndWeaponRfillNotRequired = true;
				m_btnArmorRecharge.gameObject.SetActive (false);
			}
		}

		if (m_playerEquippedZombieConfig.MyWeapon == null)
		{
			m_weaponNotEquipped.SetActive (true);
			m_weaponDurability.SetActive (false);
			isArmorAndWeaponRfillNotRequired = true;
		}
		else
		{
			m_weaponNotEquipped.SetActive (false);
			m_weaponDurability.SetActive (true);

			m_labWeaponName.text = ScriptLocalization.Get (m_playerEquippedZombieConfig.MyWeapon.Name).ToUpper();
			m_labWeaponLvl.text = ScriptLocalization.Get ("KEY_LVL") + " " + (m_playerEquippedZombieConfig.MyWeapon.CurrentUpgrade.LevelIndex + 1);

			m_weaponBattleUse.SetBattleUseProgressMeter (m_playerEquippedZombieConfig.MyWeapon.CurrentLevelTotalSlots, 
														m_playerEquippedZombieConfig.MyWeapon.BattleSlots, 
														null);

			if(m_playerEquippedZombieConfig.MyWeapon.CurrentLevelTotalSlots - m_playerEquippedZombieConfig.MyWeapon.BattleSlots > 0)
			{
				m_btnWeaponRecharge.SetPrice(m_playerEquippedZombieConfig.MyWeapon.CurrentBattleUse.RefilTimerCost);
				l_totalcost += GetCost(m_playerEquippedZombieConfig.MyWeapon.CurrentBattleUse.RefilTimerCost);
			}
			else
			{
				isArmorAndWeaponRfillNotRequired = true;
				m_btnWeaponRecharge.gameObject.SetActive (false);
			}
		
		}

		if(!isArmorAndWeaponRfillNotRequired)
		{
			m_btnRechargeAll.gameObject.SetActive (true);
			// The recharge-all currency is taken from the armor cost alone, while l_totalcost sums
			// the armor and weapon amounts from GetCost.
			SecureData.eCurrencyType l_type = m_btnRechargeAll.CheckCurrencyType(m_playerEquippedZombieConfig.MyArmor.CurrentBattleUse.RefilTimerCost);
			m_btnRechargeAll.SetPrice(l_totalcost, l_type);

		}
		else
		{
			m_btnRechargeAll.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Any gold value other than -9 or -8 is returned as the cost. Those marks, as in
	/// CheckCurrencyType, switch to the silver amount.
	/// </summary>
	private int GetCost(SecureData.CurrencyHolder a_currency)
	{
		if((int)a_currency.GoldCoins != -9 && (int)a_currency.GoldCoins != -8)
		{
			return (int)a_currency.GoldCoins;
		}

		return (int)a_currency.SilverCoins;
	}

	public void OnRechargeWeaponClicked()
	{
		if(m_onRechargeClicked != null)
		{
			m_onRechargeClicked.Invoke (m_playerEquippedZombieConfig.MyWeapon);
		}
		
		SetScreen ();
	}

	public void OnRechargeArmorClicked()
	{
		if(m_onRechargeClicked != null)
		{
			m_onRechargeClicked.Invoke (m_playerEquippedZombieConfig.MyArmor);
		}
		
		SetScreen ();
	}

	public void OnRechargeAllClicked()
	{
		if(m_onRechargeClicked != null)
		{
			// Weapon first, then armor, through the same callback.
			m_onRechargeClicked.Invoke (m_playerEquippedZombieConfig.MyWeapon);
			m_onRechargeClicked.Invoke (m_playerEquippedZombieConfig.MyArmor);
		}
		
		SetScreen ();
	}
}
