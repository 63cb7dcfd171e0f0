/*
 * Animates a UI sprite's fill from empty to full over a set duration, shaped by an animation
 * curve, and then invokes an optional callback; SpawnMe can also play a sound. Init must run
 * first, because it caches the sprite that every other member reads and empties it.
 */
using UnityEngine;
using System.Collections;

public class CrackSpawn : MonoBehaviour
{
    private UISprite sprite;

    public delegate float Easer(float time);

    public AnimationCurve animationCurve;

    public float transDuration = 1.0f;

    /// <summary>
    /// callback on anim end
    /// </summary>
    public MyDelegates.DelegateVoid m_callBackOnAnimEnd;

    [UnityExtension.Modular("AudioObject", false)]
    public AudioObject m_audioObject = null;
    
    public float FillAmount
    {
        get { return sprite.fillAmount; }
        set { sprite.fillAmount = value; }
    }

    // Use this for initialization
    public void Init()
    {
        sprite = this.gameObject.GetComponent<UISprite>();

        sprite.fillAmount = 0.0f;
    }

    public void SpawnMe()
    {
        if (this.gameObject.activeSelf)
        {
            // Coroutines cannot start on an inactive object, so on an inactive one only the sound
            // plays and the callback never fires.
            StartCoroutine(FillTo(0.0f, 1.0f, transDuration, animationCurve.Evaluate));
        }

        if (m_audioObject != null)
            m_audioObject.Play();
    }

    public void OnAnimOver()
    {
        if (m_callBackOnAnimEnd != null)
        {
            m_callBackOnAnimEnd();
        }
    }

    public void SetToInactive()
    {
        sprite.fillAmount = 0.0f;
    }

    public void SetToActive()
    {
        sprite.fillAmount = 1.0f;
    }

    public IEnumerator FillTo(float from, float to, float duration, Easer ease)
    {

        float elapsed = 0f;
        float start = from;
        float range = to - from;
        while (elapsed < duration)
        {
            // MoveTowards clamps elapsed to duration, so the last step evaluates the curve at
            // exactly 1. With a duration of 1 and steps of 0.4, elapsed goes 0.4, 0.8, 1.0.
            elapsed = Mathf.MoveTowards(elapsed, duration, Time.deltaTime);

            sprite.fillAmount = start + (range * ease(elapsed / duration));

            yield return 0;
        }
        // This sets the exact end value whatever the curve returns at 1. A duration of zero or
        // less skips the loop and jumps straight here.
        sprite.fillAmount = to;

        OnAnimOver();
    }
}
