/*
 * Keeps every weapon definition in a dictionary keyed by file name and answers queries over it.
 * Initialize builds the dictionary from the weapon file list in the meta info, loading one
 * EquipmentSO per name. InitializeAllWeapons runs afterwards to set up each weapon's own data.
 * Every query walks the whole collection and casts each value to Equipment.
 */
namespace SecureData
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	//Manages all weapon related things
	[System.Serializable]
	public class WeaponManager 
	{		
		
		#region Private Members
		private Dictionary<string,EquipmentBase> m_weaponCollection;
		private int m_weaponDiscountCount;
		#endregion
		
		#region property
		public Dictionary<string,EquipmentBase> WeaponCollection
		{
			get{ return this.m_weaponCollection;}
			set{ m_weaponCollection = value;}
		}

		public int WeaponDiscountCount
		{
			get{ return m_weaponDiscountCount;}
			set{ m_weaponDiscountCount = value;}
		}
		#endregion


		#region constructor destructor
		public WeaponManager()
		{
		}

		~WeaponManager()
		{
			m_weaponCollection = null;
		}
		#endregion

		#region public methods
		//This is only initializing weapon configs and referecne from resource data
		public void Initialize()
		{
			// Resets the discount count and discards any earlier collection, so each call rebuilds
			// from scratch. A duplicate file name makes Add throw.
			m_weaponDiscountCount = 0;
			m_weaponCollection = new Dictionary<string, EquipmentBase>();
			List<string> tempWeaponList = GameManager.Instance.MyMetaInfoManager.GetFileNameList(eMetaInfo.WEAPON);

			for(int i = 0 ; i < tempWeaponList.Count ; i++)
			{
				EquipmentSO tempSo = AssetBundles.LoadResource("XMLData/Weapons/"+tempWeaponList[i]) as EquipmentSO;
				WeaponInfoReader tempWeaponReader = new WeaponInfoReader(tempSo);
				m_weaponCollection.Add(tempWeaponList[i], tempWeaponReader.GetWeaponForKey(tempWeaponList[i]));
			}
		}

		//This actually initializes all the information about the weapon as well as the upgradeManager inside the specific weapons
		public void InitializeAllWeapons()
		{
			// Requires Initialize to have run first. Every value must be an Equipment, or the cast
			// throws.
			foreach(KeyValuePair<string, EquipmentBase> pValue in m_weaponCollection)
			{
				((Equipment)pValue.Value).Initialize();
			}
		}
		
		//Returns the max value that all the weapons possibly have
		public int GetMaxHealthValueForWeapon()
		{
			// Starts at 0, so an empty collection, or one where no value is above 0, returns 0.
			int TempMax = 0;
			foreach(KeyValuePair<string, EquipmentBase> pValue in m_weaponCollection)
			{
				Equipment tempWeapon = (Equipment)pValue.Value;
				int tempNewValue = tempWeapon.MaxUpgradeValue;
				if(tempNewValue > TempMax)
				{
					TempMax = tempNewValue;
				}
			}
			return TempMax;
		}

		public Equipment GetWeaponFromKey(string a_key)
		{
			// Matches on each weapon's own Key rather than the dictionary key, using a linear
			// scan. Returns null when nothing matches.
			foreach(KeyValuePair<string, EquipmentBase> pValue in m_weaponCollection)
			{
				Equipment _wp = (Equipment)pValue.Value;
				if(_wp.Key == a_key)
				{
					return _wp;
				}
			}
			return null;
		}

		//Total weapons purchased
		public int GetPurchasedItemCount()
		{
			int temp = 0;
			foreach(KeyValuePair<string, EquipmentBase> pValue in m_weaponCollection)
			{
				if(((Equipment)pValue.Value).IsPurchased == true)
				{
					temp = temp+1;
				}
			}
			return temp;
		}

		public bool IsWeaponPurchasedForZombieType(eZombieType a_type)
		{
			bool isPurchased = false;
			foreach(KeyValuePair<string, EquipmentBase> pValue in m_weaponCollection)
			{
				Equipment _wp = (Equipment)pValue.Value;
				if(_wp.ZombieType == a_type && _wp.IsPurchased == true)
				{
					isPurchased = true;
					break;
				}
			}
			return isPurchased;
		}

		public string GetCheapestWeaponKey(eZombieType a_zombieType)
		{
			string cheapestWeapon = "NULL";
			Equipment tmp = null;
			foreach(KeyValuePair<string, EquipmentBase> pair in m_weaponCollection)
			{
				// Candidates are unpurchased weapons of the requested type whose silver cost, cast
				// to int, is above 0.
				if((((Equipment)pair.Value).IsPurchased == false) &&
				   (((Equipment)pair.Value).ZombieType == a_zombieType)&&
				   ((int)((Equipment)pair.Value).Cost.SilverCoins > 0))//If a weapon that is not purchased and is of same Zombie type
				{
					// The strict greater-than keeps the first of equally priced weapons in
					// enumeration order. For example, costs of 300, 150 and 150 select the first
					// 150-coin weapon.
					if(null == tmp)
					{
						tmp = (Equipment)pair.Value;
					}
					else if((int)tmp.Cost.SilverCoins > (int)((Equipment)pair.Value).Cost.SilverCoins)
					{
						tmp = (Equipment)pair.Value;
					}
				}
			}

			// Returns the string NULL when there is no candidate.
			if(null != tmp)
			{
				cheapestWeapon = tmp.Key;
			}
			
			return cheapestWeapon;
		}

		#endregion
	}
}
