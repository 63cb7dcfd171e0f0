// Stands in for NGUI (Tasharen): UIButtonScale, which scales a button while hovered or pressed. Neither happens
// here, so it changes nothing.
using UnityEngine;

/// <summary>Scales a button on hover and press (never here).</summary>
public class UIButtonScale : MonoBehaviour
{
}
