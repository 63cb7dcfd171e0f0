/*
 * On start, when the screen aspect is below 1.5, scales up the camera's orthographic size and
 * enables all UIAnchor components under the camera's root.
 */
using UnityEngine;

public class GUICamera : MonoBehaviour 
{
	float m_fBaseScreenFactor = 1.5f;	
	
	// Use this for initialization
	void Start () {
		float screenFactor = ((float)Screen.width) / ((float)Screen.height);
		if(screenFactor < m_fBaseScreenFactor)
		{
			// A 4:3 screen gives 1.333, so the size grows by 1.5 / 1.333 = 1.125.
			camera.orthographicSize = (m_fBaseScreenFactor / screenFactor) * camera.orthographicSize;
			print(camera.orthographicSize);

			UIAnchor[] objAnchor = NGUITools.GetRoot(camera.gameObject).GetComponentsInChildren<UIAnchor>();

			if(objAnchor != null)
			{
				foreach(var anchor in objAnchor)
				{
					anchor.enabled = true;
				}
			}
		}
	}
}
