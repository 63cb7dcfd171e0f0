// Stands in for NGUI (Tasharen): UIInput, a text field. There is no keyboard; a test sets value and calls Submit().
using System.Collections.Generic;
using UnityEngine;

/// <summary>A text field: its value, the label that shows it, and the change and submit lists.</summary>
public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange or onSubmit is running, or null.</summary>
    public static UIInput current;

    /// <summary>The label that shows the text.</summary>
    public UILabel label;

    /// <summary>Run when the text is submitted.</summary>
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    /// <summary>Run when the text changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    string mValue = "";

    /// <summary>The text typed (null is kept as empty); a change runs onChange.</summary>
    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = value;
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    /// <summary>Submits the text, as the return key does: runs onSubmit.</summary>
    public void Submit()
    {
        if (current != null) return;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }
}
