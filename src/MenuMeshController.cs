using UnityEngine;

/// <summary>
/// A zombie model in the menu: its animation controller with the idle clips (the clip playing is
/// kept; nothing is animated), its weapon and armour models.
/// </summary>
public class MenuMeshController : MonoBehaviour
{
	RuntimeAnimatorController m_controller;
	AnimationClip m_idle;
	AnimationClip m_secondIdle;
	AnimationClip m_playing;
	GameObject m_weapon;
	GameObject m_armor;

	/// <summary>
	/// Sets the controller up with the idle, second idle and run clips, starts the idle, and loads the
	/// config's weapon and armour models.
	/// </summary>
	public void InitializeAnimator(AbstractZombieConfig a_config, AnimationClip a_idle, AnimationClip a_secondIdle, AnimationClip a_run, RuntimeAnimatorController a_controller)
	{
		m_controller = a_controller;
		m_idle = a_idle;
		m_secondIdle = a_secondIdle;
		m_playing = a_idle;
		if (a_config.MyWeapon != null)
		{
			m_weapon = new GameObject(a_config.MyWeapon.MeshName);
			m_weapon.transform.parent = transform;
		}
		if (a_config.MyArmor != null)
		{
			m_armor = new GameObject(a_config.MyArmor.MeshName);
			m_armor.transform.parent = transform;
		}
	}

	public void PlaySecondIdle()
	{
		m_playing = m_secondIdle;
	}

	public void UnloadAll()
	{
		m_controller = null;
		m_idle = null;
		m_secondIdle = null;
		m_playing = null;
	}

	public void UnloadWeapon()
	{
		if (m_weapon != null)
		{
			Destroy(m_weapon);
			m_weapon = null;
		}
	}

	public void UnloadArmor()
	{
		if (m_armor != null)
		{
			Destroy(m_armor);
			m_armor = null;
		}
	}
}
