using Custom.UFE;
using UnityEngine;

/// <summary>
/// One quick-time event. A special's event counts the player's taps for a second (each adds 10 to the
/// damage percentage, up to 150); the double tap against the opponent's special gives 50 when two taps
/// come within the second, else 100; the finisher asks for three random swipes, one at a time with two
/// seconds each, shown on player 1: all right gives RIP, a miss on the first KNOCKDOWN1, later KNOCKDOWN2.
/// </summary>
public class QTEEvent
{
	const float m_tapTime = 1f;
	const float m_swipeTime = 2f;
	const int m_ripSwipes = 3;
	static readonly ButtonPress[] m_swipes = { ButtonPress.Button2_LeftSwipe, ButtonPress.Button3_RightSwipe, ButtonPress.Button4_UpSwipe, ButtonPress.Button5_DownSwipe };

	eQTEType m_type;
	QTEManager m_manager;
	CharacterController m_player;
	float m_timeLeft;
	bool m_isPaused;
	int m_taps;
	ButtonPress[] m_sequence;
	int m_index;

	public QTEEvent(eQTEType a_type, QTEManager a_manager, CharacterController a_player)
	{
		m_type = a_type;
		m_manager = a_manager;
		m_player = a_player;
		m_timeLeft = m_tapTime;
		if (m_type == eQTEType.RIP)
		{
			m_sequence = new ButtonPress[m_ripSwipes];
			for (int i = 0; i < m_ripSwipes; i++)
			{
				m_sequence[i] = m_swipes[Random.Range(0, m_swipes.Length)];
			}
			ShowNext();
		}
	}

	public eQTEType Type
	{
		get { return m_type; }
	}

	public void PauseQTE()
	{
		m_isPaused = true;
	}

	public void ResumeQTE()
	{
		m_isPaused = false;
	}

	public void OnUpdate()
	{
		if (m_isPaused)
		{
			return;
		}
		m_timeLeft -= Time.deltaTime;
		if (m_timeLeft > 0f)
		{
			return;
		}
		switch (m_type)
		{
			case eQTEType.RIP:
				Fail();
				break;
			case eQTEType.QTEDOUBLETAP:
				m_manager.Done(this, 100);
				break;
			default:
				m_manager.Done(this, Mathf.Min(150, 100 + m_taps * 10));
				break;
		}
	}

	public void OnInput(ButtonPress a_button)
	{
		if (m_type != eQTEType.RIP)
		{
			if (a_button == ButtonPress.Button1_Tap && ++m_taps == 2 && m_type == eQTEType.QTEDOUBLETAP)
			{
				m_manager.Done(this, 50);
			}
			return;
		}
		if (a_button != m_sequence[m_index])
		{
			Fail();
			return;
		}
		m_index++;
		if (m_index < m_sequence.Length)
		{
			ShowNext();
			return;
		}
		m_player.QTE_HideNextInputDirn();
		m_manager.Done(this, eFinishingMoves.RIP);
	}

	/// <summary>The event is dropped: its hint goes.</summary>
	public void Stop()
	{
		if (m_type == eQTEType.RIP)
		{
			m_player.QTE_HideNextInputDirn();
		}
	}

	void ShowNext()
	{
		m_timeLeft = m_swipeTime;
		m_player.QTE_ShowNextInputDirn(m_player.MyInputController.GetInput(m_sequence[m_index]), m_swipeTime);
	}

	void Fail()
	{
		m_player.QTE_HideNextInputDirn();
		m_manager.Done(this, m_index == 0 ? eFinishingMoves.KNOCKDOWN1 : eFinishingMoves.KNOCKDOWN2);
	}
}
