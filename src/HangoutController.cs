/*
 * Drives the hangout gacha screen. CreateMyScreen builds one SpinningWheel per slot from
 * HangoutState and wires their spin and item callbacks. CreateFreeSpinMeter sizes and colours a
 * grid of meter cells, and PopulateSpins fills the wheels with textures. A paid spin adds the
 * slot's cells to the meter, and the grid's last child is a special cell that turns yellow when
 * the meter fills, marking one wheel as free. Spinning disables every wheel button until an item
 * is selected, and the filled count lives in HangoutState.TotalFilledSlotsFreeMeter, reached by
 * casting m_stateBase.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class HangoutController : UIControllerBase
{
    [SerializeField]
    private UIPlayTween m_tweenAnim;

    [SerializeField]
    private GameObject               	m_gachaSlotPrefAb;
    
    [SerializeField]
	private GameObject                  m_gachaSlotGridRoot;
	
	[SerializeField]
	private GameObject					m_freeSpinSlotPrefAb;

	[SerializeField]
	private GameObject					m_freeSpinMeterGridRoot;
	
	[SerializeField]	
	private GameObject					m_btnClose;
		
		
	/// <summary>
	/// Both arrays are built by CreateMyScreen and share indices with HangoutState.Slots; the
	/// methods that loop over them need it to have run first.
	/// </summary>
	private GameObject[]  				m_spinningWheelRoot;
	private SpinningWheel[] 			m_spinningWheel;
	
	/// <summary>
	/// Tween targets: red and green for ordinary meter cells, yellow and blue for the last cell
	/// when a free spin is gained or used.
	/// </summary>
	private Color						m_unFilledColor = Color.red;
	private Color						m_filledColor = Color.green;
	private Color						m_freeSpinFilledColor = Color.yellow;
	private Color						m_freeSpinUnfilledColor = Color.blue;
	
	[SerializeField]
	private GameObject m_btnPrizeList = null;
		
    public GameObject[] SpinRoot
    {
        get { return m_spinningWheelRoot;}
    }

    void Start()
    {
        UIEventListener.Get(m_btnClose).onClick = OnCloseClicked;
        UIEventListener.Get(m_btnPrizeList).onClick = OnPrizeListClicked;

    }

    void OnDestroy()
    {
        UIEventListener.Get(m_btnClose).onClick = null;
        UIEventListener.Get(m_btnPrizeList).onClick = null;
    }

    private void OnEnable()
    {
    }

    public override void OnEnterAnimationStart()
    {
        // The handler removes itself when the tween finishes, so each enter adds one listener and
        // it fires once.
        EventDelegate.Add(m_tweenAnim.onFinished, OnEnterAnimationEnd);
        m_tweenAnim.Play(true);
    }
    public override void OnEnterAnimationEnd()
    {
        EventDelegate.Remove(m_tweenAnim.onFinished, OnEnterAnimationEnd);
    }

    public override void OnLeaveAnimationStart()
    {
        EventDelegate.Add(m_tweenAnim.onFinished, OnLeaveAnimationEnd);
        m_tweenAnim.Play(false);
    }
    public override void OnLeaveAnimationEnd()
    {
        EventDelegate.Remove(m_tweenAnim.onFinished, OnLeaveAnimationEnd);
        // The panel is only deactivated after the leave tween completes.
        gameObject.SetActive(false);
    }
	
    // on spin button clicked
    void OnSpinClicked(int a_index)
    {
        // A paid spin stores the new meter count back in the state; spinning a free wheel instead
        // restores its cost and turns the ordinary cells red.
        HangoutState overState = (HangoutState)m_stateBase;
        
        // Check if this slot is giving free spin
        if(m_spinningWheel[a_index].GivingFreeSpin == false)
        {
			overState.TotalFilledSlotsFreeMeter = UpdateFreeSpinMeter(overState.TotalFilledSlotsFreeMeter, overState.Slots[a_index].FreeSpinSlotFilledOnSpin);
        }
        else
        {
			CheckForFreeSpinButtonDisplay(a_index);
			ResetFreeSpinMeter(0);
        }
		
		// Buttons stay off until OnGachaItemSelected turns them back on.
		EnableDisableButtons(false);
    }
	
	// gacha item selected
	void OnGachaItemSelected(int a_selectedSlot, GameObject a_object)
	{
		EnableDisableButtons(true);
	}
	
	void OnCloseClicked(GameObject a_obj)
	{
        if (m_onChangeState != null)
            m_onChangeState((int)eMenuStates.MAIN_MENU);
	}

    void OnPrizeListClicked(GameObject a_obj)
    { 
    }
	
	/// <summary>
	/// Colours cells from a_currentFilled up to the total, stopping before the last child, which is
	/// the free-spin cell. Example with six children: totalSlots is 5. Current 3 plus 2 fills cells
	/// 3 and 4, reaches 5, turns cell 5 yellow, frees a wheel and returns 0. Current 3 plus 1 fills
	/// cell 3 and returns 4, or 0 if some wheel is already free.
	/// </summary>
	private int UpdateFreeSpinMeter(int a_currentFilled, int a_tobeFilled)
	{
		UIGrid freeSpinMeter = m_freeSpinMeterGridRoot.GetComponent<UIGrid>();
		
		// number of slots to be filled
		int totalCount = a_currentFilled + a_tobeFilled;
		
		// Index of the last child, reserved for the free-spin cell.
		int totalSlots = freeSpinMeter.GetChildList().size - 1;
		
		for(int i=a_currentFilled; i<totalCount && i<totalSlots; i++)
		{
			GameObject gridChildObj = freeSpinMeter.GetChild(i).gameObject;
			TweenColor tweenColor = gridChildObj.GetComponent<TweenColor>();
			tweenColor.to = m_filledColor;
			gridChildObj.GetComponent<TweenColor>().Play(true);
		}
		
		// Check if all the slots are filled then just fill the last slot
		if(totalSlots <= totalCount)
		{
			// fill the last slot
			GameObject gridChildObj = freeSpinMeter.GetChild(totalSlots).GetComponent<TweenColor>().gameObject;
			TweenColor tweenColor = gridChildObj.GetComponent<TweenColor>();
			tweenColor.to = m_freeSpinFilledColor;
			gridChildObj.GetComponent<TweenColor>().Play(true);


			// free spin has been activated
			int freeSpinIndex = (((HangoutState)m_stateBase).GetCurrentFreeSpinIndex());
			SetFreeSpinButton(freeSpinIndex);
			
			return 0;
		}
		else
		{
			if(AnySlotGivingFreeSpin())
			{
				return 0;	
			}
			else
			{
				return totalCount;
			}
		}
	}
	
	/// <summary>
	/// Turns ordinary cells from a_startIndex to red; the last cell is left as it is.
	/// </summary>
	private void ResetFreeSpinMeter(int a_startIndex)
	{
		UIGrid freeSpinMeter = m_freeSpinMeterGridRoot.GetComponent<UIGrid>();
		
		int totalSlots = freeSpinMeter.GetChildList().size - 1;
		
		for(int i=a_startIndex; i<totalSlots; i++)
		{
			GameObject gridChildObj = freeSpinMeter.GetChild(i).gameObject;
			TweenColor tweenColor = gridChildObj.GetComponent<TweenColor>();
			tweenColor.to = m_unFilledColor;
			gridChildObj.GetComponent<TweenColor>().Play(true);
		}
	}
	
	/// <summary>
	/// Marks the wheel at this index as free and shows a Free label; OnSpinClicked checks
	/// GivingFreeSpin on that wheel's next spin.
	/// </summary>
	private void SetFreeSpinButton(int a_currentFreeSpinIndex)
	{
        m_spinningWheel[a_currentFreeSpinIndex].CostLabel = "Free";
        m_spinningWheel[a_currentFreeSpinIndex].GivingFreeSpin = true;
    }
	
	/// <summary>
	/// Only acts when the clicked wheel was free: it goes back to showing its slot cost, and if no
	/// other wheel is still free the last meter cell is tweened to blue.
	/// </summary>
	private void CheckForFreeSpinButtonDisplay(int a_currentClickedIndex)
	{
		bool freeSpinActivated = false;
		
        if (m_spinningWheel[a_currentClickedIndex].GivingFreeSpin == true)
        {
            m_spinningWheel[a_currentClickedIndex].GivingFreeSpin = false;
            m_spinningWheel[a_currentClickedIndex].CostLabel = "" + ((HangoutState)m_stateBase).Slots[a_currentClickedIndex].Cost;
			
			for(int i=0; i<m_spinningWheel.Length; i++)
			{
				if(m_spinningWheel[i].GivingFreeSpin == true)
				{
					freeSpinActivated = true;
					break;
				}
			}
			
			if(freeSpinActivated == false)
			{
				// need to unfill the last slot
				UIGrid freeSpinMeter = m_freeSpinMeterGridRoot.GetComponent<UIGrid>();
				int totalSlots = freeSpinMeter.GetChildList().size - 1;
				
				GameObject gridChildObj = freeSpinMeter.GetChild(totalSlots).GetComponent<TweenColor>().gameObject;
				TweenColor tweenColor = gridChildObj.GetComponent<TweenColor>();
				tweenColor.to = m_freeSpinUnfilledColor;
				gridChildObj.GetComponent<TweenColor>().Play(true);
			}
			
		}
	}
	
	
	private void EnableDisableButtons(bool a_enable)
	{
		for(int i=0; i<m_spinningWheel.Length; i++)
		{
            m_spinningWheel[i].SlotButton.enabled = a_enable;
		}
	}
	
	private bool AnySlotGivingFreeSpin()
	{
		for(int i=0; i<m_spinningWheel.Length; i++)
		{
			if(m_spinningWheel[i].GivingFreeSpin == true)
			{
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Must run before any spin callback or PopulateSpins can act, since it allocates the wheel
	/// arrays; each wheel gets its index through SetSpinIndex and the same two callbacks.
	/// </summary>
	public void CreateMyScreen()
	{
		HangoutState overState = (HangoutState)m_stateBase;
		
		m_spinningWheel = new SpinningWheel[overState.TotalSlots];
		m_spinningWheelRoot = new GameObject[overState.TotalSlots];
		
		
		for(int i=0; i<overState.TotalSlots; i++)
		{
			m_spinningWheelRoot[i] = NGUITools.AddChild(m_gachaSlotGridRoot, m_gachaSlotPrefAb);
            m_spinningWheel[i] = m_spinningWheelRoot[i].GetComponent<SpinningWheel>();
            m_spinningWheel[i].CostLabel = "" + overState.Slots[i].Cost;
            m_spinningWheel[i].SetSpinIndex(i);
            
            m_spinningWheel[i].RegisterCallbacks(OnSpinClicked, OnGachaItemSelected);
		}
	}
	
	public void CreateFreeSpinMeter()
	{
		HangoutState overState = (HangoutState)m_stateBase;
		int counter = 0;
		UIGrid freeSpinMeter = m_freeSpinMeterGridRoot.GetComponent<UIGrid>();
		int totalChild = freeSpinMeter.GetChildList().size - 1;
		
		UIScrollView meterScrollView = m_freeSpinMeterGridRoot.GetComponentInParent<UIScrollView>();

		// Moves the existing last child, the free-spin cell, to x 10000, beyond the 1000 + i
		// positions given to new cells.
		freeSpinMeter.GetChild(totalChild).transform.localPosition = new Vector3(10000, 0, 0);
		
		for(int i=0; i<overState.TotalFreeMeterSlots; i++)
		{
			GameObject meterSlot;
			// Reuses existing grid children while they last, and for the rest creates new prefab
			// cells that are wired to the parent scroll view for dragging.
			if(counter >= totalChild)
			{
				// create a new one
				meterSlot = NGUITools.AddChild(m_freeSpinMeterGridRoot, m_freeSpinSlotPrefAb);
				meterSlot.name = "0" + (i + 1);
				meterSlot.transform.localPosition = new Vector3(1000 + i, 0, 0);
				
				UIDragScrollView dragScrollScript = meterSlot.AddComponent<UIDragScrollView>();
				dragScrollScript.scrollView = meterScrollView;
			}
			else
			{
				Transform child = freeSpinMeter.GetChild(i);
				meterSlot = child.gameObject;
			}
			
			TweenColor tweenColor = meterSlot.GetComponent<TweenColor>();
			
			// fill the colors
			if(counter >= (overState.TotalFilledSlotsFreeMeter - 1))
			{
				tweenColor.to = m_unFilledColor;
				meterSlot.GetComponent<TweenColor>().Play(true);
			}
			else
			{
				tweenColor.to = m_filledColor;
				meterSlot.GetComponent<TweenColor>().Play(true);
			}
			counter ++;
		}
		
		// Destroys leftover children at index counter; DestroyImmediate removes each child at
		// once, so the list shrinks until only counter cells plus the last one remain.
		while(counter < freeSpinMeter.GetChildList().size - 1)
		{
			NGUITools.DestroyImmediate(freeSpinMeter.GetChild(counter).gameObject);
		}
	}
	
	// Populate the spinning wheel
    public void PopulateSpins(params List<Texture>[] a_textureList)
	{
		// Does nothing before CreateMyScreen; a_textureList must not have more entries than there
		// are wheels.
		if(m_spinningWheelRoot != null)
		{
			for(int i=0; i<a_textureList.Length; i++)
			{
				m_spinningWheel[i].PopulateScrollView(a_textureList[i]);
			}
		}
	}

}
