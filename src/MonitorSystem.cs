using System;
using System.Collections.Generic;
using SecureData;

/// <summary>
/// Watches the player's wrangler level. When it has risen, the items and upgrades waiting for a
/// level (registered per kind with AddDelegate_*) are called with a fresh unlock list; that list is
/// what the level-up popup shows (CurrentUnlockInfo) and is added to the saved list of new items
/// the lab highlights until each is opened (MainUnlockList).
/// </summary>
public class MonitorSystem
{
	#region Variables
	const string m_levelKey = "MonitorSystem_wranglerLevel";
	const string m_mainListKey = "MonitorSystem_mainUnlockList";
	const string m_upgradeSuffix = "_upgrades";

	/// <summary>The wrangler level the delegates were last called for.</summary>
	int m_lastLevel;
	List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>> m_zombieDelegates = new List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>>();
	List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>> m_armorDelegates = new List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>>();
	List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>> m_weaponDelegates = new List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>>();
	Dictionary<string, MonitorStructure> m_currentUnlockInfo = new Dictionary<string, MonitorStructure>();
	Dictionary<string, MonitorStructure> m_mainUnlockList = new Dictionary<string, MonitorStructure>();
	#endregion

	#region Constructors
	/// <summary>
	/// Reads the level last seen (1 on a first launch) and the saved list of new items
	/// ("key:entityType:parent" entries split by ';').
	/// </summary>
	public MonitorSystem()
	{
		m_lastLevel = DataUtility.GetInt(m_levelKey, 1);
		foreach (string l_entry in DataUtility.GetString(m_mainListKey, string.Empty).Split(';'))
		{
			string[] l_parts = l_entry.Split(':');
			if (l_parts.Length == 3)
			{
				m_mainUnlockList[l_parts[0]] = new MonitorStructure((eEntityType)Enum.Parse(typeof(eEntityType), l_parts[1]), bool.Parse(l_parts[2]));
			}
		}
	}
	#endregion

	#region Properties
	/// <summary>
	/// The unlocks of the latest level-up (checked first).
	/// </summary>
	public Dictionary<string, MonitorStructure> CurrentUnlockInfo
	{
		get
		{
			CheckWranglerLevel();
			return m_currentUnlockInfo;
		}
	}

	/// <summary>
	/// Every unlocked item not yet opened in the lab (checked first).
	/// </summary>
	public Dictionary<string, MonitorStructure> MainUnlockList
	{
		get
		{
			CheckWranglerLevel();
			return m_mainUnlockList;
		}
	}
	#endregion

	#region Public methods
	/// <summary>Calls a_callBack on each zombie-related level-up.</summary>
	public void AddDelegate_Zombie(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		AddDelegate(m_zombieDelegates, a_callBack);
	}

	/// <summary>Calls a_callBack on each armour-related level-up.</summary>
	public void AddDelegate_Armor(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		AddDelegate(m_armorDelegates, a_callBack);
	}

	/// <summary>Calls a_callBack on each weapon-related level-up.</summary>
	public void AddDelegate_Weapon(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		AddDelegate(m_weaponDelegates, a_callBack);
	}

	/// <summary>Stops calling a zombie-related callback.</summary>
	public void RemoveDelegate_Zombie(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		m_zombieDelegates.Remove(a_callBack);
	}

	/// <summary>Stops calling an armour-related callback.</summary>
	public void RemoveDelegate_Armor(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		m_armorDelegates.Remove(a_callBack);
	}

	/// <summary>Stops calling a weapon-related callback.</summary>
	public void RemoveDelegate_Weapon(Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		m_weaponDelegates.Remove(a_callBack);
	}

	/// <summary>
	/// Records an unlocked item in a_container (and saves it when that is the main list).
	/// </summary>
	public void AddItemUnlockInfo(ref Dictionary<string, MonitorStructure> a_container, string a_key, bool a_parent, eEntityType a_entityType)
	{
		a_container[a_key] = new MonitorStructure(a_entityType, a_parent);
		if (a_container == m_mainUnlockList)
			SaveMainUnlockList();
	}

	/// <summary>
	/// Records that upgrades of item a_key were unlocked: one non-parent entry per item.
	/// </summary>
	public void AddUpgradeUnlockInfo(ref Dictionary<string, MonitorStructure> a_container, string a_key, bool a_isUnlocked, eEntityType a_entityType)
	{
		if (a_isUnlocked)
			AddItemUnlockInfo(ref a_container, a_key + m_upgradeSuffix, false, a_entityType);
	}

	/// <summary>
	/// The item has been opened: it and its upgrades leave the list of new items.
	/// </summary>
	public void RemoveItemFromList(string a_key)
	{
		m_mainUnlockList.Remove(a_key);
		m_mainUnlockList.Remove(a_key + m_upgradeSuffix);
		SaveMainUnlockList();
	}

	/// <summary>
	/// If the wrangler level has risen since the last check, calls the zombie, armour and weapon
	/// callbacks with a new CurrentUnlockInfo and adds what they unlocked to MainUnlockList.
	/// </summary>
	public void CheckWranglerLevel()
	{
		int l_level = GameManager.Instance.PlayerProfile.WranglerInfo.WranglerLevel;
		if (l_level <= m_lastLevel)
			return;

		m_lastLevel = l_level;
		DataUtility.SetInt(m_levelKey, m_lastLevel);

		m_currentUnlockInfo = new Dictionary<string, MonitorStructure>();
		CallDelegates(m_zombieDelegates);
		CallDelegates(m_armorDelegates);
		CallDelegates(m_weaponDelegates);

		foreach (KeyValuePair<string, MonitorStructure> l_pair in m_currentUnlockInfo)
		{
			m_mainUnlockList[l_pair.Key] = l_pair.Value;
		}
		SaveMainUnlockList();
	}
	#endregion

	#region Private methods
	void AddDelegate(List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>> a_list, Action<MonitorSystem, Dictionary<string, MonitorStructure>> a_callBack)
	{
		if (!a_list.Contains(a_callBack))
			a_list.Add(a_callBack);
	}

	/// <summary>
	/// Calls over a copy, because a callback may remove itself.
	/// </summary>
	void CallDelegates(List<Action<MonitorSystem, Dictionary<string, MonitorStructure>>> a_list)
	{
		foreach (Action<MonitorSystem, Dictionary<string, MonitorStructure>> l_callBack in a_list.ToArray())
		{
			l_callBack(this, m_currentUnlockInfo);
		}
	}

	void SaveMainUnlockList()
	{
		List<string> l_entries = new List<string>();
		foreach (KeyValuePair<string, MonitorStructure> l_pair in m_mainUnlockList)
		{
			l_entries.Add(l_pair.Key + ":" + l_pair.Value.m_entityType + ":" + l_pair.Value.m_parent);
		}
		DataUtility.SetString(m_mainListKey, string.Join(";", l_entries.ToArray()));
	}
	#endregion
}
