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

	public void SetPopup(Zombie a_zombie)
	{
		m_zombieName.text = ScriptLocalization.Get(a_zombie.Name);
		if (a_zombie.LockedMoveList != null && a_zombie.LockedMoveList.Count > 0)
		{
			m_moveName.text = ScriptLocalization.Get(a_zombie.LockedMoveList[0].TextKey);
		}
	}

	public void OnOkClicked()
	{
		Close();
	}
}
