/*
 * Drives the 3D canister selection view. A click is raycast through the gacha camera, and the hit
 * object's tag picks the gold, silver or bronze canister. The chosen canister tweens to its select
 * position, the other two tween aside, and the GachaScreenController is given the matching draw
 * type. Selection is tracked by m_isSelected together with which colliders are enabled, and a
 * second click on the chosen canister plays every tween back. OnEnter must run before any
 * selection, because its Reset caches the camera transform that OnCameraPos uses and returns each
 * canister to its start position.
 */
using UnityEngine;
#pragma warning disable 618
public class Gacha3DObj : MonoBehaviour
{
	#region Exposed To Inspector 
	public GameObject[] m_canisterObj;
	[SerializeField]
	private UILabel m_label;
	[SerializeField]
	private UILabel m_goldlevel;
	[SerializeField]
	private UILabel m_silverLevel;
	[SerializeField]
	private UILabel m_bronezLevel;
	[SerializeField]
	private Camera m_gachaCamera;
	#endregion


	/// <summary>
	/// Built in Start; AnimationFinish detaches it from m_tweener when one is set.
	/// </summary>
	private EventDelegate m_Finish;
	private UITweener m_tweener;
	/// <summary>
	/// Flipped by every OnColliderEnable call, not set directly, apart from Reset.
	/// </summary>
	private bool m_isSelected;

	private Transform m_cameraTran;

	/// <summary>
	/// Tilt and closer position used while a canister is chosen; m_camPos1 with zero rotation is
	/// the resting view.
	/// </summary>
	private Vector3 m_camRot=new Vector3(15.5f,-4.0f,0.7f);
	private Vector3 m_camPos1=new Vector3(0.0f,0.0f,-1.7f);
	private Vector3 m_camPos2=new Vector3 (0.0f,0.4f,-1.25f);

	#region Set Properties
	public GachaScreenController GSC { private get; set;}
	#endregion

	#region Public Methods 
	public void OnEnter()
	{
		Reset ();
		m_gachaCamera.enabled=true;
	}

	public void OnLeave(){
		m_gachaCamera.enabled=false;
	}

	public bool CameraEnable
	{
		set{
			m_gachaCamera.enabled=value;
		}
	}

	void Start()
	{
		m_Finish = new EventDelegate (AnimationFinish);

		// The "Normal" canister path shows the standard prompt; any other path uses the other
		// localized key.
		if ("Normal".Equals (SecureData.GameManager.Instance.CanisterPath)) {
			m_label.text = I2.Loc.ScriptLocalization.Get ("KEY_GATCHA_SELECT");
		} else {
			m_label.text = I2.Loc.ScriptLocalization.Get ("KEY_SELECT_TURKEY_GACHA");
		}
	}


	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = m_gachaCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				GameObject obj = hit.collider.gameObject;
				if (obj.tag == "gold") {
					MasterAudio.PlaySound("popups",1, null,0.0f, "ufz_sfx_popup", false, false);
					// While a canister is chosen, only its own collider is still enabled, so this
					// click is on the chosen one and reverses the selection.
					if (m_isSelected) {
						playReverse ();
						return;
					}
					// Index 2 is gold, 1 is silver and 0 is bronze; the first argument is the
					// canister being chosen.
					OnPos (m_canisterObj [2],m_canisterObj [1],m_canisterObj[0]);

					GSC.DrawType = eDrawType.Gold;
					GSC.SetState (eGachaState.GachaUi);
					// Disables every collider except the gold one and sets m_isSelected to true,
					// so gold alone stays clickable to undo the choice.
					OnColliderEnable (false,2);
				} else if (obj.tag == "sliver") {
					MasterAudio.PlaySound("popups",1, null,0.0f, "ufz_sfx_popup", false, false);
					if (m_isSelected) {
						playReverse ();
						return;
					}
					OnPos (m_canisterObj [1],m_canisterObj [2],m_canisterObj[0]);
					GSC.DrawType = eDrawType.Silver;
					GSC.SetState (eGachaState.GachaUi);
					OnColliderEnable (false,1);
				} else if (obj.tag == "bronze") {
					MasterAudio.PlaySound("popups",1, null,0.0f, "ufz_sfx_popup", false, false);
					if (m_isSelected) {
						playReverse ();
						return;
					}
					OnPos (m_canisterObj [0],m_canisterObj [1],m_canisterObj[2]);
					GSC.DrawType = eDrawType.Bronze;
					GSC.SetState (eGachaState.GachaUi);
					OnColliderEnable (false,0);
				}
			}
		}
	}

	public void CallGoldDrawFromResult()
	{
			OnPos (m_canisterObj [2],m_canisterObj [1],m_canisterObj[0]);
			GSC.DrawType=eDrawType.Gold;
			// Index 3 matches none of canisters 0 to 2, so all three colliders are disabled,
			// including gold's, and clicks cannot reverse this selection.
			OnColliderEnable (false,3);


	}

	public void playReverse(){
				// Nothing happens while the screen is showing a result; otherwise the display is
				// reset, labels and camera return, and colliders come back on.
				if (!GSC.m_IsResult) {
					GSC.m_gachDisplay.Reset ();
					for (int i = 0; i < m_canisterObj.Length; i++) {
						playTween (m_canisterObj [i],false);
					}
					OnColliderEnable (true,3);
					// Sets the controller's static state directly instead of going through
					// SetState.
					GachaScreenController.m_currentState=eGachaState.Object3D;
				}
	}
	#endregion

	#region Private Methods 
	/// <summary>
	/// Changes the state on pos.
	/// </summary>
	/// <param name="_obj">Selected object.</param>
	/// <param name="_obj2">_obj 2</param>
	/// <param name="_obj3">_obj 3</param>
	void OnPos(GameObject _obj,GameObject _obj2,GameObject _obj3)
	{
		// The other two canisters' end positions come from the chosen canister's Position
		// component, so each canister defines where the others move when it is picked.
		Position _POS = _obj.GetComponent<Position> ();
		SetTweenerPos (_obj,_POS.m_initialPos, _POS.m_selectPos);
		SetTweenerPos (_obj2,_obj2.GetComponent<Position> ().m_initialPos, _POS.m_endPos1);
		SetTweenerPos (_obj3,_obj3.GetComponent<Position> ().m_initialPos, _POS.m_endPos2);

		playTween (_obj);
		playTween (_obj2);
		playTween (_obj3);
	}
	/// <summary>
	/// The tween setters read the transform's current value, so the object is moved to each point
	/// in turn to record it as the tween's start and end.
	/// </summary>
	void SetTweenerPos(GameObject _obj,Vector3 _start,Vector3 _end)
	{
		var temp = _obj.GetComponent<UITweener> ();
		_obj.transform.localPosition = _start;
		temp.SetStartToCurrentValue ();
		_obj.transform.localPosition = _end;
		temp.SetEndToCurrentValue ();
	}

	/// <summary>
	/// Plaies the tween.
	/// </summary>
	/// <param name="_isForward">If set to <c>true</c> is forward.</param>
	void playTween(GameObject _obj,bool _isForward=true)
	{
		var temp = _obj.GetComponent<UITweener> ();
		temp.enabled = true;
		temp.Play (_isForward);
		// Labels are hidden while canisters tween forward and shown again when they play back.
		m_label.enabled = ! _isForward;
		m_goldlevel.enabled = ! _isForward;
		m_silverLevel.enabled =!_isForward;
		m_bronezLevel.enabled = !_isForward;
		OnCameraPos(_isForward);
	}

	/// <summary>
	/// Resets the tween.
	/// </summary>
	/// <param name="_obj">Object.</param>
	void ResetTween(GameObject _obj)
	{
		// Start and end are both set to the initial position, so the canister sits still until
		// OnPos sets new ends.
		Position _POS = _obj.GetComponent<Position> ();
		var temp = _obj.GetComponent<UITweener> ();
		_obj.transform.localPosition = _POS.m_initialPos;
		temp.SetStartToCurrentValue ();
		temp.SetEndToCurrentValue ();
		temp.enabled = false;
	}
	/// <summary>
	/// Animations the finish.
	/// </summary>
	void AnimationFinish ()
	{
		Debug.Log ("Finish");
		if (m_tweener != null) {
			m_tweener.RemoveOnFinished (m_Finish);
		}
		m_tweener = null;
	}
	/// <summary>
	/// Sets the collider enable.
	/// </summary>
	/// <param name="_flag">If set to <c>true</c> _flag.</param>
	void OnColliderEnable(bool _flag,int index=3)
	{
		// Each call flips the flag; for example, choosing sets it to true and playReverse sets it
		// back to false.
		m_isSelected = ! m_isSelected;
		for (int i = 0; i < m_canisterObj.Length; i++) {
			// With index 3, all canisters at indices 0 to 2 get the flag.
			if (i != index)
				m_canisterObj [i].GetComponent<BoxCollider> ().enabled = _flag;
		}
	}
	/// <summary>
	/// Uses m_cameraTran, which is set only in Reset, so this needs OnEnter to have run first.
	/// </summary>
	public void OnCameraPos (bool _isForward)
	{
		if (_isForward) {
			m_cameraTran.localEulerAngles = m_camRot;
			m_cameraTran.localPosition = m_camPos2;
		} else {
			m_cameraTran.localPosition = m_camPos1;
						m_cameraTran.localEulerAngles = Vector3.zero;
				}
		}
	#endregion
	/// <summary>
	/// Reset Values.
	/// </summary>
	private void Reset()
	{
		m_cameraTran = m_gachaCamera.gameObject.transform;
		m_label.enabled = true;
		m_goldlevel.enabled = true;
		m_silverLevel.enabled = true;
		m_bronezLevel.enabled = true;
		for (int i = 0; i < m_canisterObj.Length; i++) {
			ResetTween (m_canisterObj [i]);
		}
		// This call flips m_isSelected, so the next line sets it to false explicitly.
		OnColliderEnable (true,3);
		m_gachaCamera.enabled=true;
		m_isSelected = false;
	}
}
