using System;
using System.Collections.Generic;
using Custom.UFE;

/// <summary>
/// The quick-time events of a fight. Each type has one callback: the finisher reports how it ended,
/// the others a damage percentage (100 plain, up to 150 powered up, 50 softened). One event runs at a
/// time; while it runs, the player's gestures go to it.
/// </summary>
public class QTEManager
{
	LevelController m_levelController;
	Dictionary<eQTEType, Action<int>> m_damageCallbacks = new Dictionary<eQTEType, Action<int>>();
	Dictionary<eQTEType, Action<eFinishingMoves>> m_finishCallbacks = new Dictionary<eQTEType, Action<eFinishingMoves>>();
	QTEEvent m_activeQTE;

	public QTEManager(LevelController a_levelController)
	{
		m_levelController = a_levelController;
	}

	/// <summary>The event running, or null.</summary>
	public QTEEvent ActiveQTE
	{
		get { return m_activeQTE; }
	}

	public void RegisterCallBackForQTE(eQTEType a_type, Action<int> a_callBack)
	{
		m_damageCallbacks[a_type] = a_callBack;
	}

	public void RegisterCallBackForQTE(eQTEType a_type, Action<eFinishingMoves> a_callBack)
	{
		m_finishCallbacks[a_type] = a_callBack;
	}

	public void StartQTEOfType(eQTEType a_type)
	{
		m_activeQTE = new QTEEvent(a_type, this, m_levelController.P1Controller);
	}

	/// <summary>Drops the running event without a result.</summary>
	public void StopQTE()
	{
		if (m_activeQTE != null)
		{
			m_activeQTE.Stop();
			m_activeQTE = null;
		}
	}

	public void OnUpdate()
	{
		if (m_activeQTE != null)
		{
			m_activeQTE.OnUpdate();
		}
	}

	/// <summary>A gesture of the player while an event runs.</summary>
	public void OnInput(ButtonPress a_button)
	{
		m_activeQTE.OnInput(a_button);
	}

	internal void Done(QTEEvent a_qte, int a_damagePercent)
	{
		m_activeQTE = null;
		Action<int> l_callBack;
		if (m_damageCallbacks.TryGetValue(a_qte.Type, out l_callBack))
		{
			l_callBack(a_damagePercent);
		}
	}

	internal void Done(QTEEvent a_qte, eFinishingMoves a_result)
	{
		m_activeQTE = null;
		Action<eFinishingMoves> l_callBack;
		if (m_finishCallbacks.TryGetValue(a_qte.Type, out l_callBack))
		{
			l_callBack(a_result);
		}
	}
}
