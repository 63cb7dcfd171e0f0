// Stands in for NGUI (Tasharen): UITweener, the base of the tweens. A tween runs over its duration with the engine's
// frames (after its delay, on unscaled time when ignoreTimeScale), sets its value on its object every frame, and
// when a Once tween ends it switches itself off and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Moves a value from 'from' to 'to' over duration seconds.</summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>The easing of the tween.</summary>
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    /// <summary>What happens at the end: stop, start over, or turn back.</summary>
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    /// <summary>The tween whose onFinished is running, or null.</summary>
    public static UITweener current;

    /// <summary>The easing.</summary>
    public Method method = Method.Linear;

    /// <summary>Once, Loop or PingPong.</summary>
    public Style style = Style.Once;

    /// <summary>Reshapes the eased factor when set.</summary>
    public AnimationCurve animationCurve;

    /// <summary>Runs on real time, whatever Time.timeScale is.</summary>
    public bool ignoreTimeScale = true;

    /// <summary>Seconds to wait before it starts.</summary>
    public float delay = 0f;

    /// <summary>Seconds from start to end.</summary>
    public float duration = 1f;

    /// <summary>UIPlayTween plays only the tweens of its own group.</summary>
    public int tweenGroup = 0;

    /// <summary>Run when a Once tween ends.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted = false;
    float mStartTime = 0f;
    float mDuration = 0f;
    float mAmountPerDelta = 1000f;
    float mFactor = 0f;
    List<EventDelegate> mTemp = null;

    /// <summary>How much of the tween passes in one second (negative while it plays in reverse).</summary>
    public float amountPerDelta
    {
        get
        {
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>Forward or Reverse: the way it plays.</summary>
    public AnimationOrTween.Direction direction
    {
        get { return amountPerDelta < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; }
    }

    protected virtual void Start()
    {
        Update();
    }

    protected virtual void Update()
    {
        float l_delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float l_time = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;

        if (!mStarted)
        {
            mStarted = true;
            mStartTime = l_time + delay;
        }
        if (l_time < mStartTime) return;

        mFactor += amountPerDelta * l_delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;

            if (current != this)
            {
                UITweener l_before = current;
                current = this;
                if (onFinished != null)
                {
                    // The list is swapped out while it runs, so handlers may add to or remove from onFinished;
                    // the entries that are not one-shot come back afterwards.
                    mTemp = onFinished;
                    onFinished = new List<EventDelegate>();
                    EventDelegate.Execute(mTemp);
                    for (int l_i = 0; l_i < mTemp.Count; ++l_i)
                    {
                        EventDelegate l_del = mTemp[l_i];
                        if (l_del != null && !l_del.oneShot && !onFinished.Contains(l_del)) onFinished.Add(l_del);
                    }
                    mTemp = null;
                }
                current = l_before;
            }
        }
        else Sample(mFactor, false);
    }

    protected virtual void OnDisable()
    {
        mStarted = false;
    }

    /// <summary>Stops a_del being run when the tween ends (also while onFinished is running).</summary>
    public void RemoveOnFinished(EventDelegate a_del)
    {
        if (onFinished != null) onFinished.Remove(a_del);
        if (mTemp != null) mTemp.Remove(a_del);
    }

    /// <summary>Sets the value for the factor a_factor (0 to 1), eased by method.</summary>
    public void Sample(float a_factor, bool a_isFinished)
    {
        float l_val = Mathf.Clamp01(a_factor);
        if (method == Method.EaseIn) l_val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - l_val));
        else if (method == Method.EaseOut) l_val = Mathf.Sin(0.5f * Mathf.PI * l_val);
        else if (method == Method.EaseInOut) l_val = l_val - Mathf.Sin(l_val * 2f * Mathf.PI) / (2f * Mathf.PI);
        else if (method == Method.BounceIn) l_val = BounceLogic(l_val);
        else if (method == Method.BounceOut) l_val = 1f - BounceLogic(1f - l_val);
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(l_val) : l_val, a_isFinished);
    }

    static float BounceLogic(float a_val)
    {
        if (a_val < 0.363636f) return 7.5685f * a_val * a_val;
        if (a_val < 0.727272f) { a_val -= 0.545454f; return 7.5625f * a_val * a_val + 0.75f; }
        if (a_val < 0.90909f) { a_val -= 0.818181f; return 7.5625f * a_val * a_val + 0.9375f; }
        a_val -= 0.9545454f;
        return 7.5625f * a_val * a_val + 0.984375f;
    }

    /// <summary>Plays forward.</summary>
    public void Play()
    {
        Play(true);
    }

    /// <summary>Plays forward.</summary>
    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>Plays in reverse.</summary>
    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Plays forward or in reverse from where it is, stepping it once at once.</summary>
    public void Play(bool a_forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!a_forward) mAmountPerDelta = -mAmountPerDelta;
        enabled = true;
        Update();
    }

    /// <summary>Goes back to the start of its direction (0 forward, 1 in reverse) and sets that value.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>Sets the value for the eased factor a_factor.</summary>
    protected abstract void OnUpdate(float a_factor, bool a_isFinished);

    /// <summary>Makes 'from' the current value.</summary>
    public virtual void SetStartToCurrentValue() { }

    /// <summary>Makes 'to' the current value.</summary>
    public virtual void SetEndToCurrentValue() { }

    /// <summary>Starts a Once tween of type T on a_go (added when it has none in group 0) from the start.</summary>
    public static T Begin<T>(GameObject a_go, float a_duration) where T : UITweener
    {
        T l_comp = null;
        T[] l_comps = a_go.GetComponents<T>();
        for (int l_i = 0; l_i < l_comps.Length && l_comp == null; ++l_i)
        {
            if (l_comps[l_i].tweenGroup == 0) l_comp = l_comps[l_i];
        }
        if (l_comp == null) l_comp = a_go.AddComponent<T>();
        l_comp.mStarted = false;
        l_comp.duration = a_duration;
        l_comp.mFactor = 0f;
        l_comp.mAmountPerDelta = Mathf.Abs(l_comp.amountPerDelta);
        l_comp.style = Style.Once;
        l_comp.animationCurve = null;
        l_comp.enabled = true;
        return l_comp;
    }
}
