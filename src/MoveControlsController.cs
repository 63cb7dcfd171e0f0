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

	private Zombie m_zombie;

	private bool m_isForBio;

	/// <summary>
	/// The zombie whose moves the popup lists once it starts.
	/// </summary>
	public void SetPopup(Zombie a_zombie)
	{
		m_zombie = a_zombie;
	}

	/// <summary>
	/// Makes the popup show the attack list alone, as the bio wants it.
	/// </summary>
	public void SetAttackListPopupForBIO()
	{
		m_isForBio = true;
	}

	public override void Start()
	{
		base.Start();

		m_controlsRoot.SetActive(!m_isForBio);
		m_attackListRoot.SetActive(true);

		m_labZombieName.text = ScriptLocalization.Get(m_zombie.Name).ToUpper();
		List<string> l_names = new List<string>();
		foreach (BasicMove l_move in GameManager.Instance.MoveMgr.GetMovesForZombie(m_zombie))
		{
			l_names.Add(ScriptLocalization.Get(l_move.TextKey));
		}
		m_labMoveList.text = string.Join("\n", l_names.ToArray());
	}

	public void OnOkClicked()
	{
		Close();
	}
}
