/*
 * Runs a list of TweenAnimation entries on a shared clock and starts each one once its start time
 * has passed. Callers call OnReset and then set ISPlayStart. Each frame Update advances the clock,
 * up to MAX_TIME, and calls play until every entry reports finished, at which point CallBackOnDone
 * is invoked. Single entries can also be played, reset, or replayed forward or in reverse by
 * index.
 */
using UnityEngine;

public class PlayAnimationSet : MonoBehaviour
{
    [SerializeField]
    private TweenAnimation[] m_Animation;

    /// <summary>
    /// Upper limit for the clock; once it is reached Update stops calling play, so entries not yet
    /// started or finished stay that way.
    /// </summary>
    [SerializeField]
    private float MAX_TIME = 10f;

	float m_CurrentTime;

	bool m_IsPlayStart;
	bool m_ISFinish;

    MyDelegates.DelegateVoid del;

    public TweenAnimation[] GetATweenAnim
    {
        get { return m_Animation; }
    }

    public bool ISPlayStart
    {
        set { m_IsPlayStart = value; }
        get { return m_IsPlayStart; }
    }

    public bool ISFinish
    {
        set { m_ISFinish = value; }
        get { return m_ISFinish; }
    }

    public MyDelegates.DelegateVoid CallBackOnDone
    {
        set { del = value; Debug.Log("Set" + value); }
        get { return del; }
    }

    public void OnReset()
    {
		m_IsPlayStart = false;
		m_ISFinish = false;
		m_CurrentTime = 0;

        if (m_Animation != null)
        {
            foreach (TweenAnimation anim in m_Animation)
            {
                anim.Reset();
            }
        }
    }

	void Update()
	{
		if(!m_ISFinish && m_IsPlayStart)
		{	
			if(m_CurrentTime < MAX_TIME)
			{
				m_CurrentTime += Time.deltaTime;
				play();
			}
		}
	}

    void play()
    {
		bool isAllComplete = true;
        for (int i = 0; i < m_Animation.Length; i++)
        {
            TweenAnimation anim = m_Animation[i];

            // An entry starts on the first frame where its start time is strictly below the clock;
            // a negative start time never starts on its own. Example: start time 0.3 starts on the
            // frame the clock first passes 0.3.
            if (!anim.ISAnimationStart && anim.m_startTime < m_CurrentTime && anim.m_startTime >= 0)
            {
                anim.PlayAnimation(true);
            }
           
            if(!anim.ISAnimationFinished)
                isAllComplete = false;
        }

		// Once this is true, Update stops calling play, so the callback runs once per run.
		m_ISFinish = isAllComplete;
        if (m_ISFinish && CallBackOnDone!=null)
            CallBackOnDone();
    }

    public bool ISAnimationFinish(int index)
    {
       return m_Animation[index].ISAnimationFinished;
    }

    public int GetTweenLenght
    {
        get { return m_Animation.Length; }
    }

    public void PlayAnimation(int index)
    {
        TweenAnimation anim = m_Animation[index];
        anim.PlayAnimation(true);
    }

    public void playForward(int index,bool _flage = true)
    {
        // Does nothing until ISPlayStart is set; passing false for _flage keeps the tweeners where
        // they are instead of rewinding them.
        if(ISPlayStart)
        {
            TweenAnimation anim = m_Animation[index];
            anim.Reset(_flage);
            anim.SetPlayForward();

        }
    }

    public void playReverse(int index)
    {
        if(ISPlayStart)
        {
            TweenAnimation anim = m_Animation[index];
            // Resets without rewinding, so the reverse play starts from the tweeners' current
            // state.
            anim.Reset(false);
            anim.SetPlayReverse();

        }
    }
    public void OnResetAnimationIndex(int index)
    {
        TweenAnimation anim = m_Animation[index];
        anim.Reset();
    }
}
