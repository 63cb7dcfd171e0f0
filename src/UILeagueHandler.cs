/*
 * Serializable data for one league: its fights in main, grind and wrangler groups, lock and finish
 * flags, a key and an index, and horizontal scroll values. The left and right bounds come from the
 * background's position and scale, and the scroll value can follow a chosen fight.
 */
using UnityEngine;


using System.Collections.Generic;

[System.Serializable]
public class UILeagueHandler
{
	
	private int m_index;
	
	private string m_key;
	
	private bool m_isLocked;
	
	/// <summary>
	/// The unlock controller clears this once the league unlock animation ends.
	/// </summary>
	public bool CanBeUnlocked { get; set; }
	
	public bool IsFinished { get; set; }
	
	private float m_leftBound;
	
	private float m_rightBound;
	
	[SerializeField]
	private FightInfo[] m_fightsInLeague;
	
	[SerializeField]
	private FightInfo[]	m_grindFightsInLeague;
	
	[SerializeField]
	private FightInfo[]	m_wranglerFightsInLeague;
	
	public List<FightContainer> m_fightContainers;
	
	[SerializeField]
	private float m_scrollVal;
	
	/// <summary>
	/// The unlock controller resets the scroll to this value before panning back after the
	/// messages.
	/// </summary>
	[SerializeField]
	private float m_startScrollVal;
	
	[SerializeField]
	private float m_endScrollVal;
	
	[SerializeField]
	private GameObject m_leagueBG;

	public FightInfo[] FightsInLeague
	{
		
		get
		{
			return m_fightsInLeague;
		}
		set
		{
			m_fightsInLeague = value;
		}
	}
	
	public FightInfo[] GrindFightsInLeague
	{
		
		get
		{
			return m_grindFightsInLeague;
		}
		set
		{
			m_grindFightsInLeague = value;
		}
	}
	
	public FightInfo[] WranglerFightsInLeague
	{
		
		get
		{
			return m_wranglerFightsInLeague;
		}
		set
		{
			m_wranglerFightsInLeague = value;
		}
	}
	
	public string Key
	{
		
		get
		{
			
			return m_key;
		}
		set
		{
			m_key = value;
		}
	}
	
	public int Index
	{
		
		get
		{
			
			return m_index;
		}
		set
		{
			m_index = value;
		}
	}
	
	public float StartScrollVal
	{
		get
		{
			return m_startScrollVal;
		}
	}
	
	public float EndScrollVal
	{
		get
		{
			return m_endScrollVal;
		}
	}
	
	public float ScrollVal
	{
		get
		{
			return m_scrollVal;
		}
		set
		{
			m_scrollVal = value;
		}
	}
	
	public float LeftBound
	{
		get
		{
			return m_leftBound;
		}
	}
	
	
	public float RightBound
	{
		get
		{
			return m_rightBound;
		}
	}
	
	#region Destructor
	~UILeagueHandler()
	{
		m_fightsInLeague = null;
		m_grindFightsInLeague = null;
		m_wranglerFightsInLeague = null;
	}
	#endregion
	
	/// <summary>
	/// Treats the background's local x scale as its width: x = 10 and scale 20 give bounds 0 and
	/// 20.
	/// </summary>
	public void CalculateBounds()
	{
		m_leftBound =  m_leagueBG.transform.localPosition.x - (m_leagueBG.transform.localScale.x * 0.5f);
		
		m_rightBound =  m_leagueBG.transform.localPosition.x + (m_leagueBG.transform.localScale.x * 0.5f);
	}
	/// <summary>
	/// Only main fights from index 4 onward, matched by reference, move the scroll. A boss scrolls
	/// to the second-to-last fight's x instead of its own. A match at index 5 with x = 300 sets
	/// 300, while a match at index 2 changes nothing.
	/// </summary>
	public void AdjustScrollVal(FightInfo _fightInfo)
	{
		for(int i=0; i<FightsInLeague.Length; i++)
		{
			if(FightsInLeague[i]==_fightInfo && i > 3)
			{
				if(_fightInfo.m_myIconType == eIconType.BOSS)
				{
					m_scrollVal=FightsInLeague[FightsInLeague.Length-2].transform.localPosition.x;
				}
				else
				{
					m_scrollVal=_fightInfo.transform.localPosition.x;
				}
					
			}
		}
	} 
	
	
	/// <summary>
	/// Does the same as the ScrollVal setter.
	/// </summary>
	public void SetScrollVal(float a_scrollVal)
	{
		m_scrollVal = a_scrollVal;
	}
	
	public bool IsLocked
	{
		get{return m_isLocked;}
		set{m_isLocked = value;}
	}
}
