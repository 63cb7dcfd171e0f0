/*
 * Controller for the gacha menu screen. It plays its UIPlayTween forward on enter and backward on
 * leave; each end handler removes itself from onFinished, and the leave handler deactivates the
 * object. It also fetches the notification panel in Start and posts to it when enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using SecureData;

public class GachaController : UIControllerBase
{
	#region Exposed To Inspector
	[SerializeField]
	private UIPlayTween m_tweenAnim;
	#endregion
	NotificationPanel m_NotificationP;
	#region Public Methods
	
	#endregion
	
	#region MonoBehaviour Methods
	
	// Use this for initialization
	void Start ()
	{
		m_NotificationP=NotificationPanel.GetNotification;

	}
	void OnEnable()
	{
		// Unity calls OnEnable before Start, so the panel is still null on the first enable; each
		// later enable posts two notifications.
		if(m_NotificationP!=null)
		{
			for(int i=0;i<2;i++)
			{
				
				m_NotificationP.AddNotificationToPanel("Call By Gacha System",StringIdentifier.SPRITE_CLASS_ICON[0]);
			}
		}

	}
	void OnDisable()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnDestroy ()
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
	#endregion
}
