using UnityEngine;

/// <summary>
/// A boss fight's icon on the league map: one look per league's boss.
/// </summary>
public class BossIconController : MonoBehaviour
{
	/// <summary>
	/// The looks of the bosses of leagues 1 to 4, in order.
	/// </summary>
	[SerializeField]
	private GameObject[] m_bossIcons;

	/// <summary>
	/// Shows the look of a_iconType's league (BossLeague1 to BossLeague4) and hides the others.
	/// </summary>
	public void SetBossIcon(FightTypeIconController.eFightIconType a_iconType)
	{
		int l_index = a_iconType - FightTypeIconController.eFightIconType.BossLeague1;
		for (int i = 0; i < m_bossIcons.Length; i++)
		{
			m_bossIcons[i].SetActive(i == l_index);
		}
	}
}
