/*
 * Controls a pack card's texture icon. Setting visibility toggles the root and the pack name
 * together, and both visibility and SetTexture resize the icon to its texture's pixel size.
 */
using UnityEngine;

public class IAPPackTypeIconController : MonoBehaviour {

	#pragma warning disable 649
	#pragma warning disable 169

	[SerializeField] private UITexture packIcon;
	[SerializeField] private GameObject m_root;
	[SerializeField] private GameObject m_PackNameroot;

	#pragma warning restore 649
	#pragma warning restore 169
	
	public bool SetVisibility
	{
		set
		{
			m_root.SetActive(value);
			m_PackNameroot.SetActive(value);
			packIcon.MakePixelPerfect();
		}
	
	}

	public void SetTexture(Texture texture)
	{
		packIcon.mainTexture = texture;
		packIcon.MakePixelPerfect();
		}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
