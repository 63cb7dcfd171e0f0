using Custom.UFE;
using UnityEngine;

/// <summary>
/// A fighter's visual effects, on its character: the control script it plays them for.
/// </summary>
public class VFXHandler : MonoBehaviour
{
	ControlsScript m_controls;

	public void Init(ControlsScript a_controls)
	{
		m_controls = a_controls;
	}
}
