using System;
using SecureData;
using UnityEngine;

/// <summary>
/// The menu's tutorials, held by the lab screen: each time the lab shows while one of its tutorials
/// (zombie store, zombie upgrade, weapon, armour) is pending, the zombie store tutorial takes up the
/// saved step. The tutorials reach the lab and the menu through it, and hear from it when the top
/// bar's back button is pressed.
/// </summary>
public class MenuFTUEManager : MonoBehaviour
{
	[SerializeField]
	private MainMenuUIController m_menuUIController;

	[SerializeField]
	private ZombieStoreFtue m_zombieStoreFtue;

	/// <summary>The top bar's back button.</summary>
	[SerializeField]
	private GameObject m_backButton;

	/// <summary>Raised when the back button is pressed.</summary>
	public event Action OnBackCallFtue;

	public LabManagerController GetLabManager
	{
		get { return m_menuUIController.LabManagerController; }
	}

	public ZombieStoreFtue GetZombieStoreFtue
	{
		get { return m_zombieStoreFtue; }
	}

	public MainMenuUIController MenuUIControllerRef
	{
		get { return m_menuUIController; }
	}

	void OnEnable()
	{
		UIEventListener.Get(m_backButton).onClick += OnBackClicked;
		GameManager l_game = GameManager.Instance;
		if (l_game.ISZombieStoreFTUE || l_game.ISZombieUpGradeFTUE || l_game.ISZombieWeaponFTUE || l_game.ISZombieArmorFTUE)
		{
			m_zombieStoreFtue.SetCurrentState();
		}
	}

	void OnDisable()
	{
		UIEventListener.Get(m_backButton).onClick -= OnBackClicked;
	}

	void OnBackClicked(GameObject a_button)
	{
		if (OnBackCallFtue != null)
		{
			OnBackCallFtue();
		}
	}
}
