/*
 * Controller for the daily bonus screen. It wires the close button and, on the first enable,
 * creates the spinning wheel prefab under its root. It plays the shared UIPlayTween forward to
 * enter and backward to leave. Each animation start hooks its matching end handler onto
 * onFinished, and that handler removes itself, so handlers do not pile up over repeated enters and
 * leaves. Leaving ends by deactivating the GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class DailyBonusController : UIControllerBase
{
	#region Exposed To Inspector
	[SerializeField]
	private UIPlayTween m_tweenAnim;

	[SerializeField]
	private GameObject m_slotPrefAbs;

	[SerializeField]
	private UIGrid m_grid;

	[SerializeField]
	private GameObject m_spinningRoot;

	[SerializeField]
	private GameObject m_btnClose;
	#endregion

	#region Non-Serialised Fields
	SpinningWheel m_spinningWheel;
	int m_silverDay = 5;
	int m_goldDay = 10;
	#endregion

	#region Public Methods

	public GameObject SpinRoot {
		get {
			return m_spinningRoot;
		}
	}
	#endregion

	#region MonoBehaviour Methods

	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get (m_btnClose).onClick = OnCloseClicked;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
		
	void OnDestroy ()
	{
		// The listener is cleared so the destroyed controller's handler is not left on the button.
		UIEventListener.Get (m_btnClose).onClick = null;
	}

	void OnEnable ()
	{
		// Only the first enable creates the wheel, provided the prefab carries a SpinningWheel
		// component.
		if(m_spinningWheel == null)
		{
			// The root field is replaced by the new child, so from here on SpinRoot returns the
			// created wheel object and not its parent.
			m_spinningRoot = NGUITools.AddChild (m_spinningRoot, m_slotPrefAbs);
			m_spinningWheel = m_spinningRoot.GetComponent<SpinningWheel> ();

		}
	}
		
	void Initialise ()
	{

	}
		
	#endregion

	#region Dispatch Trigger Methods
	public override void OnEnterAnimationStart ()
	{
		EventDelegate.Add (m_tweenAnim.onFinished, OnEnterAnimationEnd);

		m_tweenAnim.Play (true);
	}

	public override void OnEnterAnimationEnd ()
	{
		EventDelegate.Remove (m_tweenAnim.onFinished, OnEnterAnimationEnd);
	}

	public override void OnLeaveAnimationStart ()
	{
		EventDelegate.Add (m_tweenAnim.onFinished, OnLeaveAnimationEnd);
		m_tweenAnim.Play (false);
	}

	public override void OnLeaveAnimationEnd ()
	{
		EventDelegate.Remove (m_tweenAnim.onFinished, OnLeaveAnimationEnd);
		gameObject.SetActive (false); 		
	}
		

	void OnCloseClicked (GameObject a_obj)
	{
		// Closing switches to league selection and shows the top bar again; with no state-change
		// callback set, the click does nothing.
		if (m_onChangeState != null) {
			m_onChangeState ((int)eMenuStates.LEAGUE_SELECTION);
			((MainMenuUIController)m_stateBase.MenuController).TopBarController.SetActive(true);
		}
	}

	#endregion

	#region Public Region

	public void PopulateSpin(params List<Texture>[] a_textureList){
	}

	#endregion
}
