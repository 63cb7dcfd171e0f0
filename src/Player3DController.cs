using System;
using System.Collections;
using SecureData;
using UnityEngine;

/// <summary>
/// Shows the player's zombie model in the menu (pre-fight, lab, home screen, gacha). The model is
/// loaded from the zombie's prefab under m_playerRoot and placed at the spot of the screen asking
/// for it; its tint shows whether the zombie is owned.
/// </summary>
public class Player3DController : MonoBehaviour
{
	/// <summary>
	/// A place and turn of the model on one screen.
	/// </summary>
	[Serializable]
	public class CharPlacement
	{
		public Vector3 m_position;
		public Vector3 m_rotation;
	}

	[SerializeField]
	private GameObject m_playerRoot;

	/// <summary>
	/// Where the model stands on each screen, indexed by the eUICharLocation value.
	/// </summary>
	[SerializeField]
	private CharPlacement[] m_placements;

	[SerializeField]
	private Color m_ownedTint = Color.white;

	[SerializeField]
	private Color m_notOwnedTint = Color.gray;

	/// <summary>
	/// Length of the demo move shown in the zombie bio, in seconds.
	/// </summary>
	[SerializeField]
	private float m_demoMoveTime = 2f;

	/// <summary>
	/// Moves the model between its store and bio spots.
	/// </summary>
	[SerializeField]
	private TweenPosition m_bioTween;

	private GameObject m_zombie;

	private AbstractZombieConfig m_zombieConfig;

	private GameObject m_weapon;

	/// <summary>
	/// The weapon model of the loaded zombie (a child named "Weapon"), or null.
	/// </summary>
	public GameObject Weapon
	{
		get { return m_weapon; }
	}

	/// <summary>
	/// Whether this model may play its second idle; the opponent model hands it over after its own.
	/// </summary>
	public bool HasToken { get; set; }

	/// <summary>
	/// Shows or hides the model.
	/// </summary>
	public bool SetVisible
	{
		set { m_playerRoot.SetActive(value); }
	}

	/// <summary>
	/// Loads the zombie's model (kept when it is the one already shown) and places it at the spot
	/// of the given eUICharLocation value; a location without a spot leaves it where it is.
	/// </summary>
	public void LoadZombie(AbstractZombieConfig a_config, eUICharLocation a_location)
	{
		if (m_zombieConfig != a_config || m_zombie == null)
		{
			UnloadAll();
			GameObject l_prefab = AssetBundles.LoadResource(StringIdentifier.GetZombiePrefabPath(a_config), typeof(GameObject)) as GameObject;
			m_zombie = NGUITools.AddChild(m_playerRoot, l_prefab);
			m_zombieConfig = a_config;
			Transform l_weapon = m_zombie.transform.FindChild("Weapon");
			m_weapon = l_weapon != null ? l_weapon.gameObject : null;
			UpdateTint(a_config.MyZombie);
		}

		if (m_placements != null && (int)a_location < m_placements.Length)
		{
			m_playerRoot.transform.localPosition = m_placements[(int)a_location].m_position;
			m_playerRoot.transform.localEulerAngles = m_placements[(int)a_location].m_rotation;
		}
	}

	/// <summary>
	/// Removes the model.
	/// </summary>
	public void UnloadAll()
	{
		if (m_zombie != null)
		{
			Destroy(m_zombie);
		}
		m_zombie = null;
		m_weapon = null;
		m_zombieConfig = null;
	}

	/// <summary>
	/// Tints the model: full colour for an owned zombie, dimmed otherwise.
	/// </summary>
	public void UpdateTint(Zombie a_zombie)
	{
		if (m_zombie == null)
		{
			return;
		}
		Color l_tint = a_zombie.IsPurchased ? m_ownedTint : m_notOwnedTint;
		Renderer[] l_renderers = m_zombie.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < l_renderers.Length; i++)
		{
			for (int j = 0; j < l_renderers[i].materials.Length; j++)
			{
				l_renderers[i].materials[j].SetColor("_TintColor", l_tint);
			}
		}
	}

	/// <summary>
	/// Plays the zombie's demo move and calls a_animComplete when it ends.
	/// </summary>
	public void PlayDemoMove(Action a_animComplete)
	{
		StartCoroutine(WaitForDemoMove(a_animComplete));
	}

	private IEnumerator WaitForDemoMove(Action a_animComplete)
	{
		yield return new WaitForSeconds(m_demoMoveTime);
		if (a_animComplete != null)
		{
			a_animComplete();
		}
	}

	/// <summary>
	/// Moves the model back from its bio spot to its store spot.
	/// </summary>
	public void PlayZombieBioReverseAnimation()
	{
		m_bioTween.PlayReverse();
	}

	/// <summary>
	/// Loads the zombie at its a_from spot, then moves it along a_curve to its a_to spot (the
	/// bio); PlayZombieBioReverseAnimation moves it back.
	/// </summary>
	public void SetZombieBioTweenPositionAnimation(AbstractZombieConfig a_config, eUICharLocation a_from, eUICharLocation a_to, AnimationCurve a_curve)
	{
		LoadZombie(a_config, a_from);
		if ((int)a_to < m_placements.Length)
		{
			m_bioTween.from = m_placements[(int)a_from].m_position;
			m_bioTween.to = m_placements[(int)a_to].m_position;
		}
		m_bioTween.animationCurve = a_curve;
		m_bioTween.ResetToBeginning();
		m_bioTween.PlayForward();
	}
}
