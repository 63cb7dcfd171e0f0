using UnityEngine;

/// <summary>
/// The opponent's AI, on player 2's object. While working it thinks at the pace of the opponent's AI
/// key: a special when one is ready, a block when the player attacks (at once when the player spams
/// taps or swipes), otherwise a basic attack or a combo, each through its output handler; when the
/// fighters stand apart it lets the auto movement close in first. A dormant brain does nothing; a
/// blinded and frozen one waits a moment.
/// </summary>
public class Brain : MonoBehaviour
{
	public enum eBrainState
	{
		DORMANT,
		WORKING
	}

	const float m_freezeTime = 2f;
	const int m_spamHits = 3;
	static readonly AIOutputHandler.eAIMoveState[] m_attacks =
	{
		AIOutputHandler.eAIMoveState.BASIC_ATTACK,
		AIOutputHandler.eAIMoveState.COMBO_1,
		AIOutputHandler.eAIMoveState.COMBO_2,
		AIOutputHandler.eAIMoveState.COMBO_3
	};

	LevelController m_levelController;
	AIOutputHandler m_output;
	eBrainState m_brainState = eBrainState.WORKING;
	float m_thinkTime;
	int m_blockPercent;
	float m_thinkTimer;
	float m_freezeTimer;
	int m_spamCount;

	public LevelController LvlController
	{
		get { return m_levelController; }
	}

	public eBrainState CurrentBrainState
	{
		get { return m_brainState; }
	}

	/// <summary>
	/// Sets the AI up for the fight's opponent and tells the level controller; it stays switched off
	/// until the fight starts.
	/// </summary>
	public void Init(LevelController a_levelController)
	{
		m_levelController = a_levelController;
		switch (a_levelController.GameMgr.CurrentFightMode.OppZombieConfigDefinition.AIKey)
		{
			case "ai_tutorial": m_thinkTime = 2.5f; m_blockPercent = 0; break;
			case "ai_easy": m_thinkTime = 1.5f; m_blockPercent = 20; break;
			case "ai_hard": m_thinkTime = 0.6f; m_blockPercent = 60; break;
			default: m_thinkTime = 1f; m_blockPercent = 40; break;
		}
		m_output = gameObject.AddComponent<AIOutputHandler>();
		m_output.Init(this);
		RalletecInputControllerPlayer1 l_playerInput = (RalletecInputControllerPlayer1)a_levelController.P1Controller.MyInputController;
		l_playerInput.CallBackSwipe += OnSpamHit;
		l_playerInput.CallOnTap += OnTapSpam;
		enabled = false;
		a_levelController.IsDoneInitAI();
	}

	public void ChangeBrainState(eBrainState a_state)
	{
		m_brainState = a_state;
	}

	/// <summary>The AI stops what it does and waits a moment before thinking again.</summary>
	public void BlindAndFreezeAI()
	{
		m_output.ResetAI();
		m_freezeTimer = m_freezeTime;
	}

	/// <summary>The AI drops what it was doing and thinks afresh after its pause.</summary>
	public void ResetAI()
	{
		m_output.ResetAI();
		m_thinkTimer = m_thinkTime;
		m_spamCount = 0;
	}

	public void DoAction(AIOutputHandler.eAIMoveState a_state)
	{
		m_output.SetPlayerState(a_state);
	}

	public void OnSpamHit(eSwipeDirection a_direction)
	{
		CountSpam();
	}

	public void OnTapSpam()
	{
		CountSpam();
	}

	void CountSpam()
	{
		if (m_brainState == eBrainState.WORKING && enabled && ++m_spamCount >= m_spamHits)
		{
			m_spamCount = 0;
			DoAction(AIOutputHandler.eAIMoveState.BLOCK);
		}
	}

	void Update()
	{
		if (m_brainState != eBrainState.WORKING)
		{
			return;
		}
		if (m_freezeTimer > 0f)
		{
			m_freezeTimer -= Time.deltaTime;
			return;
		}
		m_thinkTimer -= Time.deltaTime;
		if (m_thinkTimer > 0f)
		{
			return;
		}
		m_thinkTimer = m_thinkTime;
		m_spamCount = 0;
		Think();
	}

	void Think()
	{
		if (!m_output.IsPreviosStateComplete())
		{
			return;
		}
		if (m_levelController.AutoMovementController.IsFarAway())
		{
			m_levelController.AutoMovementController.IdleSet = true;
			return;
		}
		GaugeManager l_gauge = m_levelController.P2Controller.GaugeMgr;
		if (l_gauge.IsSPAvailable(CharacterController.eSpecialMoves.SP3)) { DoAction(AIOutputHandler.eAIMoveState.SP3); return; }
		if (l_gauge.IsSPAvailable(CharacterController.eSpecialMoves.SP2)) { DoAction(AIOutputHandler.eAIMoveState.SP2); return; }
		if (l_gauge.IsSPAvailable(CharacterController.eSpecialMoves.SP1)) { DoAction(AIOutputHandler.eAIMoveState.SP1); return; }
		if (m_levelController.P1Controller.MyControlScript.IsInAction() && Random.Range(0, 100) < m_blockPercent)
		{
			DoAction(AIOutputHandler.eAIMoveState.BLOCK);
			return;
		}
		DoAction(m_attacks[Random.Range(0, m_attacks.Length)]);
	}
}
