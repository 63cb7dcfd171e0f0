/*
 * A popup that shows an NPC portrait and a sequence of text lines. SetAnim opens it, plays the NPC
 * animation and then the label animation. The popup advances either when the label animation ends
 * (no OK button) or on OK or tap (OnOkClicked). Each advance increments a counter and passes it to
 * the matching callback. With no callback set, the popup ends: it either plays the reverse
 * animation and deactivates, or hides the OK button and collider and calls CallBackOnMsgOver at
 * once.
 */
using UnityEngine;
using SecureData;

public class LeagueUnlockMsgController : MonoBehaviour
{
	[SerializeField]
	private AnimationsCustom m_anim;
	
	[SerializeField]
	private UITexture m_npcTexture;
	
	[SerializeField]
	private AnimationsCustom m_labelANim;
	
	[SerializeField]
	private AnimationsCustom m_reverseAnim;
	
	[SerializeField]
	private UILabel m_label;
	
	[SerializeField]
	private GameObject m_rootGO;

	[SerializeField]
	private GameObject m_backBg;
	
	[SerializeField]
	private UIButton m_okBtn;
	
	/// <summary>
	/// When true, the end of the label animation does nothing, and only OnOkClicked advances.
	/// </summary>
	public bool m_useOkBtn = false;
	
	/// <summary>
	/// When true, a tap anywhere on this object is routed to OnOkClicked.
	/// </summary>
	public bool m_useTapOnScreen = false;
	
	[SerializeField]
	private bool m_isDisableBackBgOnMsgDisplayed = false;
	
	/// <summary>
	/// True closes through the reverse animation. False leaves the popup visible but hides the OK
	/// button and disables the collider.
	/// </summary>
	[SerializeField]
	private bool m_isToCloseMsgAfterDone = true;
	
	public MyDelegates.DelegateVoidSingleParam<int> CallBackOnLabelAnimOver { get; set; }
	
	public MyDelegates.DelegateVoidSingleParam<int> CallBackOnOkClicked { get; set; }
	
	public MyDelegates.DelegateVoid CallBackOnMsgOver { get; set; }
	
	public BoxCollider m_boxCollider;
	
	#region GET Accessors
	public AnimationsCustom LabelANim
	{
		get { return m_labelANim; }
	}
	
	public AnimationsCustom NPCAnim
	{
		get{ return m_anim; }
	}
	
	/// <summary>
	/// Setting true hides the background; setting false shows it.
	/// </summary>
	public bool DisbaleBackBg
	{
		set
		{
			if(m_backBg != null)
			{
				m_backBg.SetActive(!value);
			}
		}
	}
	
	#endregion

	private Vector3 m_Position = Vector3.zero;
	
	public Vector3 SetPosition
	{
		set
		{
			m_Position = value;
			gameObject.transform.localPosition = m_Position;
		}
	}
	
	/// <summary>
	/// A float counter, cast to int before it is passed to callbacks. SetAnim resets it to 0, so
	/// the first advance passes 1.
	/// </summary>
	private float m_labelAnimIndex;
	
	#region Major methods
	
	// Whether the league popup is currently active
	public static bool m_leaguePopupIsActive = false;


	private void Start()
	{
		m_leaguePopupIsActive = true;
	}

	private void OnDestroy() {

		m_leaguePopupIsActive = false;
	}	
	
	private void Update()
	{
		// The back key only shows a toast; it does not close the popup.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			GameManager.Instance.ShowBackKeyToast();
		}
	}

	/// <summary>
	/// ISDialogPop is cleared when the popup finishes with no follow-up callback. The tap handler is
	/// removed before it is added, so only one handler stays attached.
	/// </summary>
	public void SetAnim(ref string a_initialText)
	{
		GameManager.Instance.ISDialogPop = true;
		
		if(m_okBtn != null)
			m_okBtn.gameObject.SetActive(m_useOkBtn);
		if(m_useTapOnScreen)
		{
			UIEventListener.Get(gameObject).onClick -= OnClicked;
			UIEventListener.Get(gameObject).onClick += OnClicked;
		}
		m_labelANim.gameObject.SetActive (true);
		m_labelANim.Reset();
		m_anim.Reset();
		m_labelAnimIndex = 0;
		m_rootGO.SetActive(true);
		PlayNPCAnim();			
		// The text is set now but appears only when the label animation runs after the NPC
		// animation ends.
		SetLabel(ref a_initialText);
	}
	
	public void LoadTexture(string a_npc)
	{
		// Loads the NPC's texture through AssetBundles from the path built for the given key.
		m_npcTexture.mainTexture = AssetBundles.LoadResource(StringIdentifier.GetNPCPath(a_npc), typeof(Texture)) as Texture;
	}

	public void SetTexture(Texture a_texture)
	{
		m_npcTexture.mainTexture = a_texture;
	}
	
	public void UnloadTexture()
	{
		// Releases the loaded texture asset and then drops the reference.
		Resources.UnloadAsset(m_npcTexture.mainTexture);
		m_npcTexture.mainTexture=null;
	}
	
	private void PlayNPCAnim()
	{
		m_anim.CallBackOnDone = OnNPCAnimOver;
		m_anim.Reset();
		m_anim.PlayAnimation();
	}
	
	private void OnNPCAnimOver()
	{
		PlayLabelAnim();
	}

	public void SetLabel(ref string a_text)
	{
		m_label.text = a_text;
	}

	public void PlayLabelAnim()
	{		
		m_labelANim.CallBackOnDone = OnLabelAnimOver;
		m_labelANim.Reset();
		m_labelANim.PlayAnimation();		
	}
	
	private void OnLabelAnimOver()
	{
		// Runs only in no-OK-button mode, where the end of the label animation counts as an
		// advance.
		if(!m_useOkBtn)
		{
			m_labelAnimIndex ++;
			if(CallBackOnLabelAnimOver != null)
			{
				CallBackOnLabelAnimOver(((int)m_labelAnimIndex));
			}
			else
			{
				if(m_isDisableBackBgOnMsgDisplayed)
				{
					DisbaleBackBg = true;
				}	
				if(m_isToCloseMsgAfterDone)
				{
					PlayReverseAnim();
				}
				else
				{
					if(m_okBtn != null)
					{
						m_okBtn.gameObject.SetActive(false);
					}
					if(m_boxCollider !=null)
					{
						m_boxCollider.enabled = false;
					}
					if(CallBackOnMsgOver != null)
					{
						CallBackOnMsgOver();
					}
				}
				// ISDialogPop is cleared only on this final step, not while a callback keeps the
				// sequence going.
				GameManager.Instance.ISDialogPop = false;
			}
		}
	}
	
	public void PlayReverseAnim()
	{
		m_reverseAnim.CallBackOnDone = OnLabelReverseAnimOver;
		m_reverseAnim.Reset();
		m_reverseAnim.PlayAnimation();
	}
	
	public void OnClicked(GameObject a_obj)
	{		
		OnOkClicked();		
	}
	
	public void OnLabelReverseAnimOver()
	{
		if(CallBackOnMsgOver != null)
		{
			CallBackOnMsgOver();
		}
		gameObject.SetActive(false);
	}
	
	public void OnOkClicked()
	{
		// Any OK click clears the static popup flag.
		m_leaguePopupIsActive = false;

		// The counter is 1 here on the second advance after SetAnim: 0 before the first click, 1
		// after it.
		if(m_labelAnimIndex == 1)
		{
			AnalyticsEventHandler.JubalHass_Ok();
		}
		
		m_labelAnimIndex ++;
		if(CallBackOnOkClicked != null)
		{
			CallBackOnOkClicked(((int)m_labelAnimIndex));
		}
		else
		{
			if(m_isDisableBackBgOnMsgDisplayed)
			{
				DisbaleBackBg = true;
			}
			if(m_isToCloseMsgAfterDone)
			{
				PlayReverseAnim();
			}
			else
			{
				if(m_okBtn != null)
				{
					m_okBtn.gameObject.SetActive(false);
				}
				if(m_boxCollider !=null)
				{
					m_boxCollider.enabled = false;
				}
				if(CallBackOnMsgOver != null)
				{
					CallBackOnMsgOver();
				}
			}
			GameManager.Instance.ISDialogPop = false;
		}
	}
	#endregion
}
