// Stands in for NGUI (Tasharen): TweenColor, which tweens the colour of the widget on its object.
using UnityEngine;

/// <summary>Tweens a widget's colour from 'from' to 'to'.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    UIWidget mWidget;
    Color mColor = Color.white;

    /// <summary>The widget's colour (kept here when the object has no widget).</summary>
    public Color value
    {
        get
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>();
            return mWidget != null ? mWidget.color : mColor;
        }
        set
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>();
            if (mWidget != null) mWidget.color = value;
            else mColor = value;
        }
    }

    protected override void OnUpdate(float a_factor, bool a_isFinished)
    {
        value = Color.Lerp(from, to, a_factor);
    }

    public override void SetStartToCurrentValue() { from = value; }

    public override void SetEndToCurrentValue() { to = value; }

    /// <summary>Tweens a_go's colour from its current one to a_color over a_duration seconds (at once when 0).</summary>
    public static TweenColor Begin(GameObject a_go, float a_duration, Color a_color)
    {
        TweenColor l_comp = UITweener.Begin<TweenColor>(a_go, a_duration);
        l_comp.from = l_comp.value;
        l_comp.to = a_color;
        if (a_duration <= 0f)
        {
            l_comp.Sample(1f, true);
            l_comp.enabled = false;
        }
        return l_comp;
    }
}
