using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena's lighting setups. One is picked per fight: its shader values are set and only its light
/// prefabs are shown.
/// </summary>
public class LightSettingLoader : MonoBehaviour
{
	/// <summary>One lighting setup of the arena.</summary>
	[System.Serializable]
	public class LightingData
	{
		public float m_ambientIntensity = 1f;
		public float m_rimIntensity = 1f;
		public GameObject[] m_prefabs;
	}

	public List<LightingData> lightingDataList = new List<LightingData>();

	/// <summary>Sets the setup's global shader values; with a_includeRim also its rim light.</summary>
	public void SetShaderParams(LightingData a_lighting, bool a_includeRim)
	{
		Shader.SetGlobalFloat("_AmbientIntensity", a_lighting.m_ambientIntensity);
		if (a_includeRim)
		{
			Shader.SetGlobalFloat("_RimIntensity", a_lighting.m_rimIntensity);
		}
	}

	/// <summary>Shows the setup's light prefabs and hides every other setup's.</summary>
	public void SetPrefabs(LightingData a_lighting)
	{
		foreach (LightingData l_lighting in lightingDataList)
		{
			foreach (GameObject l_prefab in l_lighting.m_prefabs)
			{
				l_prefab.SetActive(l_lighting == a_lighting);
			}
		}
	}
}
