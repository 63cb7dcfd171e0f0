/*
 * One NGUI wrap-content spin wheel. PopulateScrollView fills the wheel's children with textures
 * once, and later calls only reset its position. A spin click tells the owner this wheel's index,
 * then forces scroll momentum every frame until StopSpinning runs after m_spinTime seconds. The
 * center-on-child callbacks then record the object that lands in the middle and report it, with
 * the wheel index, to the registered delegate.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class SpinningWheel : MonoBehaviour {


	#pragma warning disable 649
	#pragma warning disable 169

	[SerializeField]
	int m_goPoolLength = 10;

	[SerializeField]
	UIScrollView m_scrollViewSpin;

	[SerializeField]
	UIWrapContent m_wrapContent;
	
	[SerializeField]
	float m_spinTime = 1f;

	[SerializeField]
	Vector3 m_momentumVector;

	[SerializeField]
	GameObject m_spinWheelItemPrefabs;
	
	[SerializeField]
	UIButton m_spinBtn;

	[SerializeField]
	UILabel m_spinBtnLabel;

	/// <summary>
	/// Passed to both registered callbacks so the owner can tell which wheel fired.
	/// </summary>
	[SerializeField]
	int m_spinningWheelIndex;
	
	#pragma warning restore 649
	#pragma warning restore 169
	UITexture[] m_wheelTextureList;

	int m_totalElementInSpin;

	bool m_isSpinning;

	GameObject m_selectedGo;

	bool m_isFreeSpinOn;

	#region PropertEditors
	public string CostLabel
	{
		get{return m_spinBtnLabel.text;}
		set{m_spinBtnLabel.text = value;}
	}

	public UIButton SlotButton
	{
		get{return m_spinBtn;}
	}
	public bool GivingFreeSpin
	{
		get{ return m_isFreeSpinOn;}
		set{m_isFreeSpinOn=value;}
	}

	#endregion

	void Update()
	{
		// Re-applying the momentum each frame keeps the wheel moving. Once the flag clears, the
		// scroll view is left to slow down and center on a child.
		if(m_isSpinning)
			m_scrollViewSpin.currentMomentum = m_momentumVector;
	}

	void OnDestroy()
	{

	}

	void OnEnable()
	{
		m_isSpinning = false;
		
		// The children present when enabled form the reusable pool that PopulateScrollView fills
		// first.
		m_wheelTextureList = m_wrapContent.GetComponentsInChildren<UITexture>();
	}
	
	void OnDisable()
	{
	
	}

	private void SetName(ref string loc_key)
	{
		
	}

	public void SetSpinIndex(int a_index)
	{
		m_spinningWheelIndex= a_index;
	}

	bool m_isFirstTimeLaunch = true;

	//Populate the scroll view
	public void PopulateScrollView(List<Texture> a_textureList)
	{
		//Used to traverse the texture List
		int item_counter  = 0;

		// With 4 existing children and 10 textures, 4 children are reused and 6 new ones are
		// created, sized like the first child. With 2 textures, children 2 and 3 are destroyed
		// instead. Creating children needs at least one existing child to copy the size from.
		if(m_isFirstTimeLaunch)
		{
			foreach(Texture texture in a_textureList)
			{
				//add more element in the pool of the portrait spin
				if(item_counter >= m_wheelTextureList.Length)
				{
					GameObject go = NGUITools.AddChild(m_wrapContent.gameObject);	
					UITexture item = go.AddComponent<UITexture>();

					item.width = m_wheelTextureList[0].width;
					item.height =  m_wheelTextureList[0].height;
					
					item.mainTexture = texture;

					UIDragScrollView dragScrollView = go.AddComponent<UIDragScrollView>();
					dragScrollView.scrollView = m_scrollViewSpin;
				}
				else
					m_wheelTextureList[item_counter].mainTexture = texture;

				item_counter++;
			}
			// Counts every texture, whether it went to a reused child or a new one.
			m_totalElementInSpin = item_counter;
			m_isFirstTimeLaunch = false;

			if(item_counter < m_wheelTextureList.Length)
			{
				for(int a_destroyIterator = item_counter; a_destroyIterator < m_wheelTextureList.Length; a_destroyIterator++)
				{
					NGUITools.DestroyImmediate(m_wheelTextureList[a_destroyIterator].gameObject);
				}

			}

			// Re-orders the children by name after the additions and removals.
			m_wrapContent.SortAlphabetically() ;

		}
		m_scrollViewSpin.ResetPosition() ;
	}
	

	#region Callbacks
	MyDelegates.DelegateVoidSingleParam<int> m_spinClickedDeleate;
	MyDelegates.DelegateVoidDualParam<int,GameObject> m_spinObjectCenteredDelegate;
	/// <summary>
	/// Both delegates are replaced on each call, and a null one is skipped when its event fires.
	/// </summary>
	public void RegisterCallbacks(MyDelegates.DelegateVoidSingleParam<int> a_del, MyDelegates.DelegateVoidDualParam<int,GameObject> a_onObjectSelected)
	{
		m_spinClickedDeleate  = a_del;
		m_spinObjectCenteredDelegate = a_onObjectSelected;
	}
	
	void OnSpinClick()
	{
		m_isSpinning = true;

		if(m_spinClickedDeleate != null)
		{
			m_spinClickedDeleate(m_spinningWheelIndex);
		}
		
		m_scrollViewSpin.currentMomentum = m_momentumVector;
		
		((UICenterOnChild)m_wrapContent.GetComponent<UICenterOnChild>()).onCenter = OnGachaObjectSelected;
		
		((UICenterOnChild)m_wrapContent.GetComponent<UICenterOnChild>()).onFinished= new SpringPanel.OnFinished(OnGachaObjectCenteredFinish);	
		
		// StopSpinning is invoked by method name, so renaming it would break the timer.
		Invoke("StopSpinning", m_spinTime);
}
	
	void StopSpinning()
	{
		m_isSpinning= false;
	}

	void OnGachaObjectSelected(GameObject a_object)
	{
		m_selectedGo  = a_object;
	}
	
	void OnGachaObjectCenteredFinish()
	{
		if(m_spinObjectCenteredDelegate != null)
		
			m_spinObjectCenteredDelegate(m_spinningWheelIndex, m_selectedGo);
	}
	#endregion
}
