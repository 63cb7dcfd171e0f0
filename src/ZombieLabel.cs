using UnityEngine;

/// <summary>
/// A stat tab of the zombie stats screen: the health bar or the brain power (energy) bar.
/// </summary>
public class ZombieLabel : TabButton
{
	public enum ZombieTab
	{
		HEALTH,
		ENERGY
	}

	[SerializeField]
	private ZombieTab m_tab;

	public ZombieTab GetTab
	{
		get { return m_tab; }
	}
}
