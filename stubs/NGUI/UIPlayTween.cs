// Stands in for NGUI (Tasharen): UIPlayTween, which plays the tweens of a target (and its children when asked)
// and runs onFinished once all of them have ended.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>Plays the tweens of tweenTarget in its group, on a click or when told, and runs onFinished after them.</summary>
public class UIPlayTween : MonoBehaviour
{
    /// <summary>The UIPlayTween whose onFinished is running, or null.</summary>
    public static UIPlayTween current;

    /// <summary>The object whose tweens play (this object when left empty).</summary>
    public GameObject tweenTarget;

    /// <summary>Only tweens of this group play.</summary>
    public int tweenGroup = 0;

    /// <summary>The event that plays the tweens.</summary>
    public Trigger trigger = Trigger.OnClick;

    /// <summary>Forward, or Reverse (Play(true) plays them backwards).</summary>
    public Direction playDirection = Direction.Forward;

    /// <summary>Starts each tween from its beginning.</summary>
    public bool resetOnPlay = false;

    /// <summary>Starts a tween that is switched off from its beginning.</summary>
    public bool resetIfDisabled = false;

    /// <summary>Plays the tweens of the target's children too.</summary>
    public bool includeChildren = false;

    /// <summary>Deactivates the target when the tweens have ended in this direction.</summary>
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

    /// <summary>Run when every tween played has ended.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UITweener[] mTweens;
    int mActive = 0;

    void Start()
    {
        if (tweenTarget == null) tweenTarget = gameObject;
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Play(true);
    }

    void Update()
    {
        if (disableWhenFinished == DisableCondition.DoNotDisable || mTweens == null) return;
        bool l_finished = true;
        bool l_properDirection = true;
        for (int l_i = 0; l_i < mTweens.Length; ++l_i)
        {
            UITweener l_tw = mTweens[l_i];
            if (l_tw.tweenGroup != tweenGroup) continue;
            if (l_tw.enabled)
            {
                l_finished = false;
                break;
            }
            if ((int)l_tw.direction != (int)disableWhenFinished) l_properDirection = false;
        }
        if (l_finished)
        {
            if (l_properDirection) Target.SetActive(false);
            mTweens = null;
        }
    }

    GameObject Target
    {
        get { return tweenTarget == null ? gameObject : tweenTarget; }
    }

    /// <summary>Plays the target's tweens forward (or backward with a_forward false); nothing when the target is
    /// inactive.</summary>
    public void Play(bool a_forward)
    {
        mActive = 0;
        GameObject l_go = Target;
        if (!NGUITools.GetActive(l_go)) return;

        mTweens = includeChildren ? l_go.GetComponentsInChildren<UITweener>() : l_go.GetComponents<UITweener>();
        if (mTweens.Length == 0)
        {
            if (disableWhenFinished != DisableCondition.DoNotDisable) l_go.SetActive(false);
            return;
        }
        if (playDirection == Direction.Reverse) a_forward = !a_forward;
        for (int l_i = 0; l_i < mTweens.Length; ++l_i)
        {
            UITweener l_tw = mTweens[l_i];
            if (l_tw.tweenGroup != tweenGroup) continue;
            ++mActive;
            EventDelegate.Add(l_tw.onFinished, OnFinished, true);
            if (resetOnPlay || (resetIfDisabled && !l_tw.enabled))
            {
                l_tw.Play(a_forward);
                l_tw.ResetToBeginning();
            }
            l_tw.Play(a_forward);
        }
    }

    void OnFinished()
    {
        if (--mActive == 0 && current == null)
        {
            current = this;
            EventDelegate.Execute(onFinished);
            current = null;
        }
    }
}
