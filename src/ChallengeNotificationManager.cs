using System.Collections.Generic;

/// <summary>
/// The challenges met during a fight waiting to be announced, by their text key, in the order met.
/// </summary>
public class ChallengeNotificationManager
{
	Queue<string> m_textKeys = new Queue<string>();

	public bool ContainsData
	{
		get { return m_textKeys.Count > 0; }
	}

	public void Enqueue(string a_textKeyID)
	{
		m_textKeys.Enqueue(a_textKeyID);
	}

	public string Dequeue()
	{
		return m_textKeys.Dequeue();
	}
}
