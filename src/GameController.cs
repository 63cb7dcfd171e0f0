using UnityEngine;
using SecureData;

/// <summary>
/// The MonoBehaviour on "(GameManagerController)" that hands the engine's messages to the plain
/// GameManager. It stays across scene loads.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// How long a back-key toast stays up, in seconds.
	/// </summary>
	private const float TOAST_DURATION = 2f;

	private const string TOAST_TEXT = "Back key is disabled here";

	private bool m_isToastShowing = false;

	// GameManager's constructor may be adding this component, so Awake must not read
	// GameManager.Instance.
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		GameManager.Instance.Start();
	}

	void Update()
	{
		GameManager.Instance.Update();
	}

	void OnDestroy()
	{
		GameManager.Instance.OnDestroy();
	}

	void OnApplicationPause(bool a_pauseStatus)
	{
		GameManager.Instance.OnApplicationPause(a_pauseStatus);
	}

	void OnApplicationFocus(bool a_focusStatus)
	{
		GameManager.Instance.OnApplicationFocus(a_focusStatus);
	}

	void OnApplicationQuit()
	{
		GameManager.Instance.OnApplicationQuit();
	}

	/// <summary>
	/// Shows the back-key toast unless one is already up, so repeated presses show it once.
	/// </summary>
	public void ToastInstanceLimiter()
	{
		if (m_isToastShowing)
		{
			return;
		}

		m_isToastShowing = true;
		Debug.Log("Toast: " + TOAST_TEXT);
		Invoke("OnToastHidden", TOAST_DURATION);
	}

	private void OnToastHidden()
	{
		m_isToastShowing = false;
	}
}
