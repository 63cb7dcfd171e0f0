// Stands in for NGUI (Tasharen): UIWidgetContainer, the base of buttons, grids and progress bars.
using UnityEngine;

/// <summary>A script that holds or drives widgets.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}
