/*
 * Plays a set of UITweener components either one after another or all at once, and reports when
 * they finish. Reset rewinds the tweeners and adds any tweeners found on m_tweenGameobject. It
 * also turns off each object's anchor and collider and hooks OnFinished to every tweener.
 * PlayAnimation then starts the first tweener, or all of them in play-all mode. Each finish
 * callback moves the sequence on or counts completions, restores anchors, colliders and buttons,
 * and sets the finished flag at the end. RemoveEvent unhooks the callback and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TweenAnimation
{
    #region SERIALIZABLE PROPERTIES
    [SerializeField]
    private UITweener.Method m_tweenMethod;

    public bool m_IsPlayAll;
    public float m_startTime;
    public AudioObject m_audioObject;
    public List<UITweener> m_tweener = new List<UITweener>();
    /// <summary>
    /// On every Reset, the tweeners on these objects are merged into m_tweener without duplicates.
    /// </summary>
    public List<GameObject> m_tweenGameobject = new List<GameObject>();
    #endregion

    #region CLASS VARIABLES
    bool m_isAnimationStart;
    bool m_isAnimationFinishe;
    /// <summary>
    /// The first collider seen while disabling records its enabled state, and restoreTweenObject
    /// writes that single state back to every collider.
    /// </summary>
    bool m_IsColliderEnable;
    bool m_IsColliderSet;
    UITweener _tween;
    /// <summary>
    /// Counts finish callbacks in play-all mode; the set is finished when the count reaches the
    /// tweener count.
    /// </summary>
    int _tweenCounterPlayAll;
    int currentIndex;
    bool m_isForward;
    EventDelegate m_Finish;
    #endregion

    #region CLASS PROPERTIES
    public bool ISAnimationFinished
    {
        get { return m_isAnimationFinishe; }
    }

    public bool ISAnimationStart
    {
        get { return m_isAnimationStart; }
    }
    #endregion

    #region CLASS METHODS
    public void Reset(bool _flage = true)
    {
        m_isAnimationFinishe = false;
        _tween = null;
        currentIndex = 0;
        _tweenCounterPlayAll = 0;
        m_Finish = new EventDelegate(OnFinished);
        m_isAnimationStart = false;
        resetGameObjectTween();

        if (m_tweener != null)
        {
            for (int i = 0; i < m_tweener.Count; i++)
            {
                UITweener tween = m_tweener[i];
                if (tween == null)
                    continue;

                // Anchor and collider stay off until restoreTweenObject runs for this tweener
                // after it finishes.
                UIAnchor anchor = tween.gameObject.GetComponent<UIAnchor>();
                if (anchor != null)
                    anchor.enabled = false;

                BoxCollider box = tween.gameObject.GetComponent<BoxCollider>();
                if (box != null)
                {
                    if (!m_IsColliderSet)
                        m_IsColliderEnable = box.enabled;
                    m_IsColliderSet = true;
                    box.enabled = false;
                }

                if (!tween.onFinished.Contains(m_Finish))
                    tween.onFinished.Add(m_Finish);

                // With _flage false the tweeners keep their current state and enabled flag, so a
                // reverse play can start from where a forward play ended.
                if (_flage)
                {
                    tween.ResetToBeginning();
                    tween.enabled = false;
                }
                // Writes the serialized method, so a SetMethod call made before Reset is
                // overwritten.
                tween.method = m_tweenMethod;
            }
        }
    }

    void resetGameObjectTween()
    {
        if (m_tweenGameobject == null)
            return;

        for (int i = 0; i < m_tweenGameobject.Count; i++)
        {
            UITweener[] tweens = m_tweenGameobject[i].GetComponents<UITweener>();
            for (int j = 0; j < tweens.Length; j++)
            {
                if (!m_tweener.Contains(tweens[j]))
                    m_tweener.Add(tweens[j]);
            }
        }
    }

    public void SetMethod(UITweener.Method _method)
    {
        for (int i = 0; i < m_tweener.Count; i++)
        {
            UITweener tween = m_tweener[i];
            if (tween != null)
                tween.method = _method;
        }
    }

    public void RemoveEvent()
    {
        if (_tween != null)
            _tween.enabled = false;

        if (m_tweener != null)
        {
            for (int i = 0; i < m_tweener.Count; i++)
            {
                if (m_Finish != null && m_tweener[i] != null)
                    m_tweener[i].RemoveOnFinished(m_Finish);
            }
        }
        // After this the list is empty, and tweeners must be added again before the next Reset and
        // play.
        m_tweener.Clear();
        m_IsColliderSet = false;
        m_Finish = null;
        currentIndex = 0;
        _tween = null;
    }

    public void PlayAnimation(bool _flage = true)
    {
        m_isForward = _flage;
        m_isAnimationStart = true;

        if (!m_IsPlayAll)
        {
            // Sequential mode plays one tweener at a time, skips null entries by recursing to the
            // next index, and marks the set finished past the end. Example: with three tweeners,
            // OnFinished moves the index 0, 1, 2, 3, and the call at 3 sets the flag.
            if (currentIndex < m_tweener.Count)
            {
                _tween = m_tweener[currentIndex];
                if (_tween != null)
                {
                    _tween.gameObject.SetActive(true);
                    if (m_isForward)
                        _tween.PlayForward();
                    else
                        _tween.PlayReverse();
                }
                else
                {
                    currentIndex++;
                    PlayAnimation(m_isForward);
                }
            }
            else
            {
                _tween = null;
                m_isAnimationFinishe = true;
            }
        }
        else if (m_tweener != null)
        {
            // All non-null tweeners start together, and OnFinished tracks completion by counting
            // callbacks.
            for (int i = 0; i < m_tweener.Count; i++)
            {
                UITweener tween = m_tweener[i];
                if (tween != null)
                {
                    tween.gameObject.SetActive(true);
                    if (m_isForward)
                        tween.PlayForward();
                    else
                        tween.PlayReverse();
                }
            }
        }

        // The sound plays on every call, so in sequential mode it plays at each step, including
        // the last call that only marks the set finished.
        if (m_audioObject != null)
            m_audioObject.Play();
    }

    /// <summary>
    /// Gives the tweened object back its anchor, collider and button once its tween is done.
    /// </summary>
    void restoreTweenObject(UITweener tween)
    {
        UIAnchor anchor = tween.gameObject.GetComponent<UIAnchor>();
        if (anchor != null)
            anchor.enabled = true;

        BoxCollider box = tween.gameObject.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = m_IsColliderEnable;
            m_IsColliderSet = false;
        }

        UIButton button = tween.gameObject.GetComponent<UIButton>();
        if (button != null)
        {
            // Turning the button off and on runs its disable and enable handling, which refreshes
            // its state after the tween.
            button.enabled = false;
            button.enabled = true;
        }

        // Unhooked so later tweens of this object do not call back into this set until Reset adds
        // the handler again.
        tween.RemoveOnFinished(m_Finish);
    }

    void OnFinished()
    {
        if (!m_IsPlayAll)
        {
            // In sequential mode _tween is the tweener now playing; when RemoveEvent or the end of
            // the list has cleared it, the callback does nothing.
            if (_tween != null)
            {
                restoreTweenObject(_tween);
                currentIndex++;
                PlayAnimation(m_isForward);
            }
        }
        else
        {
            _tweenCounterPlayAll++;
            // Restoring waits until the count covers every tweener, then restores them all
            // together.
            if (_tweenCounterPlayAll >= m_tweener.Count)
            {
                for (int i = 0; i < m_tweener.Count; i++)
                {
                    UITweener tween = m_tweener[i];
                    if (tween != null)
                        restoreTweenObject(tween);
                }
                m_isAnimationFinishe = true;
            }
        }
    }

    public void SetPlayForward()
    {
        PlayAnimation(true);
    }

    public void SetPlayReverse()
    {
        PlayAnimation(false);
    }
    #endregion
}
