// Stands in for NGUI (Tasharen): UIButtonMessage, which on a click sends a named message to a target object.
using UnityEngine;

/// <summary>On its trigger, calls target.SendMessage(functionName, this object).</summary>
public class UIButtonMessage : MonoBehaviour
{
    /// <summary>The event that sends the message.</summary>
    public enum Trigger
    {
        OnClick,
    }

    /// <summary>The object the message goes to (this object when left empty).</summary>
    public GameObject target;

    /// <summary>The method called on the target.</summary>
    public string functionName;

    /// <summary>The event that sends the message.</summary>
    public Trigger trigger = Trigger.OnClick;

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
