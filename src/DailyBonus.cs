/*
 * UI state for the daily bonus screen; the constructor passes its arguments to UIStateBase, and
 * Init hides the state's controller object until the state is entered.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class DailyBonus : UIStateBase
{
	List<Texture> m_textureList;

	public DailyBonus (uint a_stateNumber, string a_stateName, CZF_SharedStateData a_sharedStateData) : base (a_stateNumber, a_stateName, a_sharedStateData)
	{
	}

	~DailyBonus ()
	{
	}

	public override void Init ()
	{
		m_stateController.SetActive (false);
	}
		
	public void RegisterTimer ()
	{
	 
	}

	/// <summary>
	/// The list holds six references to one loaded texture and is replaced on each call.
	/// </summary>
	public void CreateTextureList ()
	{
		Texture a_texture = AssetBundles.LoadResource ("Temp/Icon") as Texture;

		m_textureList = new List<Texture> ();

		m_textureList.Add (a_texture);
		m_textureList.Add (a_texture);
		m_textureList.Add (a_texture);
		m_textureList.Add (a_texture);
		m_textureList.Add (a_texture);
		m_textureList.Add (a_texture);

	}
}
