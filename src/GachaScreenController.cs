using System.Collections.Generic;
using UnityEngine;
using SecureData;
using RG.POPUP;

/// <summary>
/// Gacha screen controller.
/// </summary>
public class GachaScreenController : UIControllerBase
{
	/// <summary>
	/// The top bar controller.
	/// </summary>
	[SerializeField] private MenuTopBarController m_topBarController;

	/// <summary>
	/// The bottom bar.
	/// </summary>
	[SerializeField] private GameObject m_bottomBar;

	/// <summary>
	/// The m_object3 d.
	/// </summary>
	[SerializeField] private Gacha3DObj m_object3D;

	/// <summary>
	/// The m_gach display.
	/// </summary>
	[SerializeField] public GachaDisplay m_gachDisplay;

	/// <summary>
	/// The m_gach spin.
	/// </summary>
	[SerializeField] private GachaSpin m_gachaSpin;

	/// <summary>
	/// The m_gach selection.
	/// </summary>
	[SerializeField] private SelectedCard m_gachaSelection;

	/// <summary>
	/// The m_glass post processing.
	/// </summary>
	[SerializeField] private GlassPostProcessing m_glassPostProcessing;

	/// <summary>
	/// The main ui controller.
	/// </summary>
	[SerializeField] private MainMenuUIController m_MainUIController;
	private EventDelegate m_Finish;

	private UITweener m_tweener;
	/// <summary>
	/// The state of the current.
	/// </summary>
	public static eGachaState m_currentState = eGachaState.Object3D;

	public eGachaState m_preState = eGachaState.None;

	/// <summary>
	/// Gets or sets the type of the draw.
	/// </summary>
	/// <value>The type of the draw.</value>
	public eDrawType DrawType{get; set;}

	public MenuTopBarController TopBarController{get{return m_topBarController;}}

	public MainMenuUIController MainUIController{get{return m_MainUIController;}}

	public bool m_IsResult;
	bool m_IsCanisterLoaded = false;

	private MenuStateMachine m_parentStateMachine;

	/// <summary>
	/// On state initialization events.
	/// </summary>
	void Start()
	{
	}
	public MenuStateMachine ParentStateMachine
	{
		get
		{
			return m_parentStateMachine;
		}
	}
	
	/// <summary>
	/// Called by the state machine on every Update().
	/// </summary>
	/// <param name="factor">The progress along the BACKWARD (reversed) path; 0.0 is the start 1.0 is the end of the transition.</param>
	/// <param name="isFinished">Whether or not the transition is finished.</param>
	public override void OnUpdate(float factor, bool isFinished)
	{
	}
	
	/// <summary>
	/// Called by the state machine when the enter animation starts
	/// </summary>
	public override void OnEnterAnimationStart()
	{
	}
	
	/// <summary>
	/// Called by the state machine when the enter animation ends
	/// </summary>
	public override void OnEnterAnimationEnd()
	{
	}
	
	/// <summary>
	/// Called by the state machine when the leave animation starts
	/// </summary>
	public override void OnLeaveAnimationStart ()
	{
	}
	
	/// <summary>
	/// Called by the state machine when the leave animation ends
	/// </summary>
	public override void OnLeaveAnimationEnd ()
	{
	}
	
	/// <summary>
	/// Sets the parent state machine.
	/// </summary>
	/// <param name="a_stateMachine">The state machine.</param>
	public void SetParentStateMachine(UIStateMachineBase a_stateMachine)
	{
		m_parentStateMachine = ((MenuStateMachine)a_stateMachine);
	}	

	/// <summary>
	/// Register callbacks.
	/// </summary>
	public void RegisterTopBarCallbacks()
	{
		m_topBarController.RegisterCallback(OnBackPressed);
	}
	
	/// <summary>
	/// Un register callbacks.
	/// </summary>
	public void UnRegisterTopBarCallbacks()
	{
		m_topBarController.UnRegisterCallBacks(OnBackPressed);
	}

	/// <summary>
	/// Ons the enter.
	/// </summary>
	public void OnEnter() {
		// After a fight, the reward popup is opened and the top bar hidden before the shared setup
		// below runs.
		if (m_IsResult) {
            m_object3D.OnEnter ();
			m_MainUIController.PopupManager.CreatePop ("GachaPopup", ePopupType.BYUSER);
            m_topBarController.SetActive (false);
		}
		m_topBarController.SetScreenTopBar (SecureData.eMenuStates.GATCHA_SCREEN);
		m_glassPostProcessing.BlurSize = 1.05f;
		m_bottomBar.SetActive (false);

		m_gachDisplay.GSC = this;
		m_gachaSelection.GSC = this;
		m_object3D.GSC = this;
		m_gachaSpin.GSC = this;

		m_gachDisplay.GachaMgr = GameManager.Instance.GachaMgr;

		gameObject.SetActive (true);
		
		// This runs after GSC and GachaMgr are handed to the child views, because the state
		// handlers use them.
		SetState (m_currentState);
	}
	
	/// <summary>
	/// Ons the leave.
	/// </summary>
	public void OnLeave() {
		m_topBarController.SetActive (true);
		m_glassPostProcessing.BlurSize = 0.45f;
		m_preState = eGachaState.None;
		m_object3D.OnLeave ();
		m_gachDisplay.OnLeave ();
		m_gachaSelection.OnLeave ();
		m_gachaSpin.OnLeave ();
		m_bottomBar.SetActive (true);
	}
	

	/// <summary>
	/// Ons the update.
	/// </summary>
	public  void OnUpdate()
	{

		// The back key is answered with a toast while spinning or revealing a card.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (m_currentState == eGachaState.GachaSpin || m_currentState == eGachaState.GachaSelection) {
				GameManager.Instance.ShowBackKeyToast();
			}
		}
	}


	/// <summary>
	/// Ons the load canister model.
	/// </summary>
	/// <param name="_Path">_ path.</param>
	public void OnLoadCanisterModel(Dictionary<eCanistor,string[]> _Path){

		// Models load only once until UnloadCanisterModel clears the flag, so the next entry after
		// an unload reloads them.
		if(!m_IsCanisterLoaded){

			Debug.LogError ("::::::::::::::::::::::LOAD GACHA MODEL::::::::::::::::::::::::::::::");
			
			foreach(KeyValuePair<eCanistor, string[]> pair in _Path){

				// Value[0] is the canister model and Value[1] is its VFX. The key's integer value
				// indexes the slot arrays, so every canister value must be a valid slot index.
				Object _obj = AssetBundles.LoadResource (pair.Value[0], typeof(object));
				GameObject _instObj = (GameObject)Object.Instantiate(_obj);
				Utility.AddChildObject(m_object3D.m_canisterObj[(int)pair.Key],_instObj);
				
				// The model is instantiated twice. One copy goes to the 3D view, and one is kept
				// in m_canisterRender for the spin, which alone also gets the VFX.
				m_gachaSpin.m_canisterRender[(int)pair.Key] = (GameObject)Object.Instantiate(_obj);
				Utility.AddChildObject(m_gachaSpin.m_canisterObj[(int)pair.Key],m_gachaSpin.m_canisterRender[(int)pair.Key]);

				_obj = AssetBundles.LoadResource (pair.Value[1], typeof(object));
				_instObj = (GameObject)Object.Instantiate(_obj);
				Utility.AddChildObject(m_gachaSpin.m_canisterObj[(int)pair.Key],_instObj);
			}
			m_IsCanisterLoaded = true;

		}
		
	}
	/// <summary>
	/// Sets the state.
	/// </summary>
	/// <param name="_state">State.</param>
	public void SetState(eGachaState _state){
		m_currentState = _state;

		switch (_state) {
			case eGachaState.Object3D:

				m_object3D.OnEnter ();
				if(!m_IsResult)
					m_topBarController.SetActive (true);
				m_object3D.gameObject.SetActive (true);
				break;
			case eGachaState.GachaUi:
				m_object3D.CameraEnable = true;
				m_gachDisplay.OnEnter ();
				m_gachDisplay.Reset ();
				if (m_IsResult) {
					m_object3D.CallGoldDrawFromResult();

					m_gachDisplay.SetGachaPrice (eCurrencyType.CURRENCY_FREE, 0);
					m_gachDisplay.ShowGacha (true);
				} else {
					m_topBarController.SetActive (true);
					// A price with zero gold is paid in silver, and a price with zero silver is
					// paid in gold. If both are nonzero, neither branch runs and the button keeps
					// its previous currency and amount.
					if (m_gachDisplay.GachaMgr.GachaPricing [DrawType].GoldCoins == 0) {
						m_gachDisplay.SetGachaPrice (eCurrencyType.CURRENCY_SILVER_COINS, (int)m_gachDisplay.GachaMgr.GachaPricing [DrawType].SilverCoins);
					} else if (m_gachDisplay.GachaMgr.GachaPricing [DrawType].SilverCoins == 0) {
						m_gachDisplay.SetGachaPrice (eCurrencyType.CURRENCY_GOLD_COINS, (int)m_gachDisplay.GachaMgr.GachaPricing [DrawType].GoldCoins);
					}
					m_gachDisplay.ShowGacha (false);
				}
				break;
			case eGachaState.GachaSpin:
				m_object3D.OnCameraPos(false);
				m_object3D.CameraEnable = true;
				m_gachaSpin.OnEnter ();
				m_gachaSelection.OnEnter ();
				m_topBarController.SetActive (false);
				m_object3D.playReverse();
				// The selection is reset before a new item is picked and its card data is set.
				m_gachDisplay.Reset ();
				m_object3D.gameObject.SetActive (false);
				m_gachDisplay.gameObject.SetActive (false);
				m_gachaSpin.ShowSpin ();
				m_gachaSelection.Reset ();
				// m_IsResult makes the selection come from the post-fight draw.
				m_gachaSelection.GItemBase = GameManager.Instance.GachaMgr.ItemSelection (DrawType,m_IsResult);
				m_gachaSelection.SetCardData();
				break;
			case eGachaState.GachaSelection:
				m_gachaSelection.ShowCard ();
				break;
		}
	}

	/// <summary>
	/// Raises the back pressed event.
	/// </summary>
	public void OnBackPressed( MenuTopBarController.eStateMachineEnum a_state = MenuTopBarController.eStateMachineEnum.GachaMachine) {
		// Result mode always returns home and unloads the models. The state switch below still
		// runs for the current state.
		if (m_IsResult) {
			m_IsResult = false;
			m_parentStateMachine.ChangeState (SecureData.eMenuStates.HOME_SCREEN);
            UnloadCanisterModel();
		}
		switch (m_currentState) {
			case eGachaState.Object3D:
                UnloadCanisterModel();
                m_parentStateMachine.ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum.MenuStateMachine);
				break;
			case eGachaState.GachaUi:
				// The state is set directly rather than through SetState, so the 3D view is only
				// animated back, not entered again.
				m_currentState = eGachaState.Object3D;
				m_object3D.playReverse ();
				m_gachDisplay.Reset ();
				break;
			case eGachaState.GachaSpin:
				// Back is ignored during the spin.
				break;
			case eGachaState.GachaSelection:
				SetState (eGachaState.Object3D);
				m_gachaSelection.Reset ();
				m_gachDisplay.Reset ();
				break;
			default:
				m_parentStateMachine.ChangeStateToPreviousState(MenuTopBarController.eStateMachineEnum.MenuStateMachine);
				break;
		}
	}

    private void OnDestroy()
    {
        UnloadCanisterModel();
    }

    private void UnloadCanisterModel()
    {
        Debug.LogError("::::::::::::::DELETED CANISTER OBJ:::::::::::::::::::");
        // There are three slots, matching the bronze, silver and gold canisters loaded in
        // OnLoadCanisterModel.
        for (int i = 0; i < 3; i ++)
        {
            Utility.DeleteChildObject(m_object3D.m_canisterObj[i].transform);
		    Utility.DeleteChildObject(m_gachaSpin.m_canisterObj[i].transform);
        }

        m_IsCanisterLoaded = (false);
    }
}
