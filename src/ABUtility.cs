using UnityEngine;

/// <summary>
/// Asset bundle helpers.
/// </summary>
public static class ABUtility
{
	/// <summary>
	/// Materials loaded from asset bundles lose their shader's link; each renderer's materials are given
	/// their shader again, found by name.
	/// </summary>
	public static void ApplyShadersToMaterials()
	{
		foreach (Renderer l_renderer in Object.FindObjectsOfType(typeof(Renderer)))
		{
			foreach (Material l_material in l_renderer.materials)
			{
				if (l_material.shader != null)
				{
					l_material.shader = Shader.Find(l_material.shader.name);
				}
			}
		}
	}
}
