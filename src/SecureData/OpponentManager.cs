/*
 * Loads opponent definitions from a comma-separated text file and serves them by opponent key.
 * OpponentInfoLoader splits the file into rows and fields, and builds each upgrade key by
 * prefixing a level column with the zombie, weapon or armor key. It stores one
 * OppZombieConfigDefinition per opponent key. OpponentManager.Initialize runs the loader and keeps
 * the resulting dictionary, which GetOpponentInfo then reads. Throughout, the literal string NULL
 * marks an absent key.
 */
namespace SecureData
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	[System.Serializable]
	public class OppZombieConfigDefinition
	{
		private int m_colorIndex;
		/// <summary>
		/// Every key field starts as the string NULL. The loader also writes NULL when the matching
		/// level column holds NULL.
		/// </summary>
		private string m_ZombieKey = "NULL";
		private string m_ZombieHealthUpgradeKey = "NULL";
		private string m_ZombieDmageUpgradeKey = "NULL";
		private string m_WeaponKey = "NULL";
		private string m_WeaponUpgradekey = "NULL";
		private string m_ArmorKey = "NULL";
		private string m_ArmorUpgradeKey = "NULL";
		private string m_aiKey = "NULL";
		private string m_sp1_Key = "NULL";
		private string m_sp2_Key = "NULL";
		private string m_sp3_Key = "NULL";

		private string m_boostNormal = "NULL";
		private string m_boostSpecial = "NULL";
		/// <summary>
		/// Both multipliers default to 1.0, the same value the loader passes when parsing them.
		/// </summary>
		private float m_hpMultiplier = 1.0f;
		private float m_ratingMultiplier = 1.0f;

		/// <summary>
		/// Only the zombie, equipment and AI keys come through the constructor. Special keys,
		/// boosts, multipliers and the color index are set later through their properties.
		/// </summary>
		public OppZombieConfigDefinition(string a_ZKey, string a_ZHealthKey, string a_ZDamageKey, string a_WpKey, string a_WpUpgradeKey, string a_ArmKey, string a_ArmUpgradeKey, string a_aiKey)
		{
			m_ZombieKey = a_ZKey;
			m_ZombieHealthUpgradeKey = a_ZHealthKey;
			m_ZombieDmageUpgradeKey = a_ZDamageKey;

			m_WeaponKey = a_WpKey;
			m_WeaponUpgradekey = a_WpUpgradeKey;

			m_ArmorKey = a_ArmKey;
			m_ArmorUpgradeKey = a_ArmUpgradeKey;

			m_aiKey = a_aiKey;
		}

		public string ZombieKey
		{
			get{ return m_ZombieKey;}
		}

		public string ZombieHealthUpgradeKey
		{
			get{ return m_ZombieHealthUpgradeKey;}
		}

		public string ZombieDamageUpgradeKey
		{
			get{ return m_ZombieDmageUpgradeKey;}
		}

		public string WeaponKey
		{
			get{ return m_WeaponKey;}
		}

		public string WeaponUpgradeKey
		{
			get{ return m_WeaponUpgradekey;}
		}

		public string ArmorKey
		{
			get{ return m_ArmorKey;}
		}

		public string ArmorUpgradeKey
		{
			get{ return m_ArmorUpgradeKey;}
		}

		public string AIKey
		{
			get{ return m_aiKey;}
		}

		public string Sp1_Key
		{
			get{ return m_sp1_Key;}
			set{ m_sp1_Key = value;}
		}
		public string Sp2_Key
		{
			get{ return m_sp2_Key; }
			set{ m_sp2_Key = value;}
		}
		public string Sp3_Key
		{
			get{ return m_sp3_Key;}
			set{ m_sp3_Key = value;}
		}
		public string BoostNormal
		{
			get{ return m_boostNormal;}
			set{ m_boostNormal = value;}
		}
		public string BoostSpecial
		{
			get{ return m_boostSpecial;}
			set{ m_boostSpecial = value;}
		}
		public float HpMultiplier
		{
			get{ return m_hpMultiplier;}
			set{ m_hpMultiplier = value;}
		}
		public float RatingMultiplier
		{
			get{ return m_ratingMultiplier;}
			set{ m_ratingMultiplier = value;}
		}
		public int ColorIndex
		{
			get{ return m_colorIndex;}
			set{ m_colorIndex = value;}
		}
	}

	//Opponent file loader
	[System.Serializable]
	public class OpponentInfoLoader : TextReaderBase
	{
		//This specific enum should ONLY be used to iterate through the various fields while reading info of opponent.
		//Any change to the Index of info will need this enum to be refreshed
		private enum eOppInfoIndex
		{
			/// <summary>
			/// Each value is the zero-based column index in a data row. ColorIndex is column 17, so
			/// a row needs at least 18 fields, and MAX equals that count.
			/// </summary>
			OpponentKey = 0,
			Type,
			ZombieKey,
			DamageLevel,
			HealthLevel,
			WeaponKey,
			WeaponLevel,
			ArmorKey,
			ArmorLevel,
			SP1Level,
			SP2Level,
			SP3Level,
			Boost_Normal,
			Boost_Special,
			AIKey,
			HP_Modifier,
			Rating_Modifier,
			ColorIndex,
			MAX
		}

		public OpponentInfoLoader(string a_filePath, string a_fileName, eFileExtension a_fileExt, eParserType a_parserType, bool a_shouldCheckResource = true)
			: base(a_filePath, a_fileName, a_fileExt, a_parserType, a_shouldCheckResource)
		{

		}

		~OpponentInfoLoader()
		{

		}

		public Dictionary<string, OppZombieConfigDefinition> GetOpponentInfo()
		{
			Dictionary<string, OppZombieConfigDefinition> opponentInfoList = new Dictionary<string, OppZombieConfigDefinition>();
			OppZombieConfigDefinition opponentInfo = null;
			// Splits lines on newline only. Each line is then split on every comma, with no
			// quoting, so a field cannot contain a comma.
			string[] tempDataLine = FileData.Split('\n');
			string[] tempSigleDataLine = null;
			for(int i = 0 ; i < tempDataLine.Length ; i++)
			{
				tempSigleDataLine = null;
				tempSigleDataLine = tempDataLine[i].Split(',');
				// An empty line yields a single field and is skipped. A repeated opponent key is
				// ignored, so the first row for each key is the one kept.
				if(tempSigleDataLine.Length > 1 && (false == opponentInfoList.ContainsKey(tempSigleDataLine[(int)eOppInfoIndex.OpponentKey])))//If line has data and the opponent key is new
				{
					// The constructor takes the health key before the damage key, while the row
					// holds DamageLevel (column 3) before HealthLevel (column 4). For example,
					// zombie stalker_1 with damage 2 and health 5 gives stalker_1_HealthUpgrade_5
					// and stalker_1_DamageUpgrade_2, and weapon axe at level 3 gives
					// axe_upgrade_3.
					opponentInfo = new OppZombieConfigDefinition(
					                                             tempSigleDataLine[(int)eOppInfoIndex.ZombieKey], 
					                                             tempSigleDataLine[(int)eOppInfoIndex.HealthLevel] != "NULL"	? tempSigleDataLine[(int)eOppInfoIndex.ZombieKey]+"_HealthUpgrade_"+tempSigleDataLine[(int)eOppInfoIndex.HealthLevel]
					                                                                                                            : "NULL", 
					                                             tempSigleDataLine[(int)eOppInfoIndex.DamageLevel] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.ZombieKey]+"_DamageUpgrade_"+tempSigleDataLine[(int)eOppInfoIndex.DamageLevel]
					                                                                                                            : "NULL",
					                                             tempSigleDataLine[(int)eOppInfoIndex.WeaponKey], 
					                                             tempSigleDataLine[(int)eOppInfoIndex.WeaponLevel] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.WeaponKey]+"_upgrade_"+tempSigleDataLine[(int)eOppInfoIndex.WeaponLevel] 
					                                                                                                            : "NULL",
					                                             tempSigleDataLine[(int)eOppInfoIndex.ArmorKey], 
					                                             tempSigleDataLine[(int)eOppInfoIndex.ArmorLevel] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.ArmorKey]+"_upgrade_"+tempSigleDataLine[(int)eOppInfoIndex.ArmorLevel]
					                                                                                                            : "NULL",
					                                             tempSigleDataLine[(int)eOppInfoIndex.AIKey]
					                                             );
					// The level is appended straight after sp_1, sp_2 or sp_3 with no separator.
					// For example, stalker_1 with an SP1 cell of level_15 gives
					// stalker_1_Special_moves_sp_1level_15.
					opponentInfo.Sp1_Key = tempSigleDataLine[(int)eOppInfoIndex.SP1Level] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.ZombieKey]+"_Special_moves_sp_1"+tempSigleDataLine[(int)eOppInfoIndex.SP1Level]
					                                                                                : "NULL";
					opponentInfo.Sp2_Key = tempSigleDataLine[(int)eOppInfoIndex.SP2Level] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.ZombieKey]+"_Special_moves_sp_2"+tempSigleDataLine[(int)eOppInfoIndex.SP2Level]
					                                                                                : "NULL";
					opponentInfo.Sp3_Key = tempSigleDataLine[(int)eOppInfoIndex.SP3Level] != "NULL" ? tempSigleDataLine[(int)eOppInfoIndex.ZombieKey]+"_Special_moves_sp_3"+tempSigleDataLine[(int)eOppInfoIndex.SP3Level]
					                                                                                : "NULL";

					// Boost cells are copied unchanged, including the NULL marker.
					opponentInfo.BoostNormal = tempSigleDataLine[(int)eOppInfoIndex.Boost_Normal];
					opponentInfo.BoostSpecial = tempSigleDataLine[(int)eOppInfoIndex.Boost_Special];
					// The multipliers are parsed with 1f as the fallback argument and ColorIndex
					// with 1, so a bad ColorIndex cell yields 1 rather than the field's starting
					// 0.
					opponentInfo.HpMultiplier = Utility.ParseStrToFloat(tempSigleDataLine[(int)eOppInfoIndex.HP_Modifier], 1f);
					opponentInfo.RatingMultiplier = Utility.ParseStrToFloat(tempSigleDataLine[(int)eOppInfoIndex.Rating_Modifier], 1f);
					opponentInfo.ColorIndex = Utility.ParseStrToInt(tempSigleDataLine[(int)eOppInfoIndex.ColorIndex], 1);
					opponentInfoList.Add(tempSigleDataLine[(int)eOppInfoIndex.OpponentKey], opponentInfo);
				}
			}
			return opponentInfoList;
		}
	}

	[System.Serializable]
	public class OpponentManager 
	{
		#region Private Members
		Dictionary<string, OppZombieConfigDefinition> m_opponentCollection;
		#endregion
		
		#region property
		Dictionary<string, OppZombieConfigDefinition> OpponentCollection
		{
			get{ return m_opponentCollection;}
			set{ m_opponentCollection = value;}
		}
		#endregion
		
		#region constructor destructor
		public OpponentManager()
		{
		}
		
		~OpponentManager()
		{
			m_opponentCollection = null;
		}
		#endregion
		
		#region public methods
		//Loads opponent configs from resource data
		public void Initialize()
		{
			// Reads Opponents/OpponentInfo as csv game data. It replaces any collection loaded
			// earlier.
			OpponentInfoLoader tmpLoader = new OpponentInfoLoader("Opponents/","OpponentInfo", eFileExtension.csv, eParserType.GAME_VAR_DATA);
			m_opponentCollection = tmpLoader.GetOpponentInfo();
		}

		/// <summary>
		/// Returns null for an unknown key. Initialize must run first, because the dictionary is
		/// null until then.
		/// </summary>
		public OppZombieConfigDefinition GetOpponentInfo(string a_oppKey)
		{
			if(m_opponentCollection.ContainsKey(a_oppKey))
			{
				return m_opponentCollection[a_oppKey];
			}
			return null;
		}
		#endregion
	}
}
