using UnityEngine;

/// <summary>
/// On-screen debug of a fighter's health: the damage of the last hit.
/// </summary>
public class HealthDebug : MonoBehaviour
{
	public float m_damage;
}
