/*
 * Holds a root object that the write-only SetActive property shows or hides; the two labels are
 * not touched here.
 */
using UnityEngine;


public class ToggleKnuckLesVenom : MonoBehaviour {
	
	[SerializeField] private GameObject m_root;
	
	[SerializeField] private UILabel m_labVenomDrain;
	[SerializeField] private UILabel m_labKnuckles;
	
	public bool SetActive { set { m_root.SetActive(value); } }
}
