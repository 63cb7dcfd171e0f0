using System.Collections.Generic;
using I2.Loc;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// The move list of a zombie: its name and the names of the moves it can do. Opened from the bio,
/// it shows the attack list without the fight controls guide.
/// </summary>
public class MoveControlsController : PopUp
{
	[SerializeField]
	private UILabel m_labZombieName;

	[SerializeField]
	private UILabel m_labMoveList;

	[SerializeField]
	private GameObject m_controlsRoot;

	[SerializeField]
	private GameObject m_attackListRoot;

	/// <summary>
	/// Lists a_zombie's moves.
	/// </summary>
	public void SetPopup(Zombie a_zombie)
	{
		m_labZombieName.text = ScriptLocalization.Get(a_zombie.Name).ToUpper();
		List<string> l_names = new List<string>();
		foreach (BasicMove l_move in GameManager.Instance.MoveMgr.GetMovesForZombie(a_zombie))
		{
			l_names.Add(ScriptLocalization.Get(l_move.TextKey));
		}
		m_labMoveList.text = string.Join("\n", l_names.ToArray());
	}

	/// <summary>
	/// Shows the attack list alone, as the bio wants it.
	/// </summary>
	public void SetAttackListPopupForBIO()
	{
		m_controlsRoot.SetActive(false);
		m_attackListRoot.SetActive(true);
	}

	public void OnOkClicked()
	{
		Close();
	}
}
