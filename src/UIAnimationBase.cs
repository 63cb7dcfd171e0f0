using UnityEngine;

/// <summary>
/// Subclasses apply m_tweenMethod as the curve of their tweens.
/// </summary>
public abstract class UIAnimationBase : MonoBehaviour
{
    [SerializeField]
    protected UITweener.Method m_tweenMethod;

    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy () 
	{
	
	}
}
