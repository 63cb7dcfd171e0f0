/*
 * Applies per-menu-state tint colors to background meshes. ApplyTintToBg picks the entry at the
 * state's integer value and sets "_TintColor" on every material of each listed renderer, but only
 * if that entry's flag is on.
 */
using UnityEngine;
using SecureData;

public class PanBgTintController : MonoBehaviour
{
	[System.Serializable]
	public class Tint
	{
		[SerializeField] private MeshRenderer 	m_shader;
		[SerializeField]private Color32 			m_Tintcolor;
		
		public MeshRenderer MeshRenderer
		{
			get { return m_shader;}
		}
		
		public Color32 TintColor
		{
			get { return m_Tintcolor;}
		}
	}
	
	[System.Serializable]
	public class PanBgTint
	{
		[SerializeField] eMenuStates m_menuState;
		[SerializeField] Tint[] m_panBgs;
		[SerializeField] bool m_isToApplyTint;
		
		public void ApllyTint()
		{
			if(m_isToApplyTint && m_panBgs != null && m_panBgs.Length > 0)
			{
				for(int i = 0; i < m_panBgs.Length; i++)
				{
					// Unity's Renderer.materials returns instanced copies, so the tint changes
					// only this renderer's materials, not the shared asset.
					for(int j = 0; j < m_panBgs[i].MeshRenderer.materials.Length; j++) 
					{
						m_panBgs[i].MeshRenderer.materials[j].SetColor("_TintColor",m_panBgs[i].TintColor);
					}
				}
			}
		}
	}
	
	[SerializeField] private PanBgTint[] m_bgTint;
	
	public void ApplyTintToBg(eMenuStates a_currentState)
	{
		// The array needs one entry per state in enum order; a state value past its end throws
		// IndexOutOfRangeException.
		m_bgTint[((int)a_currentState)].ApllyTint();
	}
}
