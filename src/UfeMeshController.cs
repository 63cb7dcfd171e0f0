using UnityEngine;

/// <summary>
/// The meshes of a fighter's character: the zombie's own model parts, its weapon (a child named after
/// the weapon's model) and its armour (beside the character, named "armor"). It gives itself to the
/// fighter's character controller, whose zombie it dresses, when the character appears.
/// </summary>
public class UfeMeshController : MonoBehaviour
{
	GameObject m_weapon;
	GameObject m_armor;

	/// <summary>The weapon's model, or null.</summary>
	public GameObject Weapon
	{
		get { return m_weapon; }
	}

	void Start()
	{
		CharacterController l_controller = gameObject.GetComponentInParent<CharacterController>();
		l_controller.MyUFEMeshController = this;
		AbstractZombieConfig l_config = l_controller.MyZombieConfig;
		if (l_config.MyWeapon != null)
		{
			m_weapon = new GameObject(l_config.MyWeapon.MeshName);
			m_weapon.transform.parent = transform;
		}
		if (l_config.MyArmor != null)
		{
			m_armor = new GameObject("armor");
			m_armor.transform.parent = transform.parent;
		}
	}

	/// <summary>Shows or hides the model parts of the zombie itself (not its weapon).</summary>
	public void EnableDisableCharSpecificMeshes(bool a_enable)
	{
		foreach (Transform l_child in transform)
		{
			if (l_child.gameObject != m_weapon)
			{
				l_child.gameObject.SetActive(a_enable);
			}
		}
	}

	public void UnloadAllLoadedAssets()
	{
		if (m_weapon != null)
		{
			Destroy(m_weapon);
			m_weapon = null;
		}
		if (m_armor != null)
		{
			Destroy(m_armor);
			m_armor = null;
		}
	}
}
