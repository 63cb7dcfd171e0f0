// Stands in for NGUI (Tasharen): UIButtonColor, which tints a button's widget by its state. Hover and press do not
// happen here; it keeps the normal and disabled colours and puts them on the widget at once.
using UnityEngine;

/// <summary>Tints the widget on tweenTarget: defaultColor normally, disabledColor when the button cannot be used.</summary>
public class UIButtonColor : UIWidgetContainer
{
    /// <summary>The object whose widget is tinted (this object when left empty).</summary>
    public GameObject tweenTarget;

    /// <summary>The tint while the button is disabled.</summary>
    public Color disabledColor = Color.gray;

    [SerializeField]
    protected Color mDefaultColor = Color.white;
    protected bool mInitDone = false;
    protected UIWidget mWidget;

    /// <summary>The tint in the normal state (taken from the widget at start).</summary>
    public Color defaultColor
    {
        get
        {
            if (!mInitDone) OnInit();
            return mDefaultColor;
        }
        set
        {
            if (!mInitDone) OnInit();
            mDefaultColor = value;
            UpdateColor();
        }
    }

    /// <summary>Whether the button can be used.</summary>
    public virtual bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget.GetComponent<UIWidget>();
        if (mWidget != null) mDefaultColor = mWidget.color;
        else mInitDone = false;
    }

    protected virtual void Awake()
    {
        if (!mInitDone) OnInit();
    }

    protected virtual void OnEnable()
    {
        UpdateColor();
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && mWidget != null) mWidget.color = mDefaultColor;
    }

    /// <summary>Puts the colour of the current state on the widget.</summary>
    protected void UpdateColor()
    {
        if (!mInitDone) OnInit();
        if (mWidget != null) mWidget.color = isEnabled ? mDefaultColor : disabledColor;
    }
}
