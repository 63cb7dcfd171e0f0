using I2.Loc;
using RG.POPUP;
using SecureData;
using UnityEngine;

/// <summary>
/// Tells the player which secret move a newly bought zombie brings: the zombie's name and its first
/// locked move, the move the purchase unlocks.
/// </summary>
public class MoveUnlockPopupController : PopUp
{
	[SerializeField]
	private UILabel m_zombieName;

	[SerializeField]
	private UILabel m_moveName;

	private Zombie m_zombie;

	/// <summary>
	/// The zombie the popup tells of once it starts.
	/// </summary>
	public void SetPopup(Zombie a_zombie)
	{
		m_zombie = a_zombie;
	}

	public override void Start()
	{
		base.Start();

		m_zombieName.text = ScriptLocalization.Get(m_zombie.Name);
		if (m_zombie.LockedMoveList != null && m_zombie.LockedMoveList.Count > 0)
		{
			m_moveName.text = ScriptLocalization.Get(m_zombie.LockedMoveList[0].TextKey);
		}
	}

	public void OnOkClicked()
	{
		Close();
	}
}
