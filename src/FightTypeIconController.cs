/*
 * Adds a fight-type icon under a given parent object by instantiating the prefab that matches the
 * icon type. The four boss league types share one boss prefab, and the league is passed on to its
 * BossIconController. Only the class icons pass the stamp flag to a ClassStampController.
 */
using UnityEngine;

public class FightTypeIconController : MonoBehaviour
{
	public enum eFightIconType
	{
		BruteClass = 0,
		MaulerClass,
		StalkerClass,
		AnythingGoes,
		CharacterSpecific,
		BossLeague1,
		BossLeague2,
		BossLeague3,
		BossLeague4
	}

	[SerializeField]
	private GameObject m_bruteClass;
	[SerializeField]
	private GameObject m_maulerClass;
	[SerializeField]
	private GameObject m_stalkerClass;
	[SerializeField]
	private GameObject m_anythingGoes;
	[SerializeField]
	private GameObject m_characterSpecific;
	[SerializeField]
	private GameObject m_bossFight;

	public void CreateIcon(eFightIconType a_type, GameObject a_object, bool _isShowStamp = false)
	{
		GameObject l_child = null;
		// The parent is activated before the child is added, whatever the type.
		a_object.SetActive (true);

		switch(a_type)
		{
		case eFightIconType.BruteClass :
			l_child = NGUITools.AddChild (a_object, m_bruteClass);
			break;
		case eFightIconType.MaulerClass :
			l_child = NGUITools.AddChild (a_object, m_maulerClass);
			break;
		case eFightIconType.StalkerClass :
			l_child = NGUITools.AddChild (a_object, m_stalkerClass);
			break;
		case eFightIconType.AnythingGoes :
			l_child = NGUITools.AddChild (a_object, m_anythingGoes);
			break;
		case eFightIconType.CharacterSpecific :
			l_child = NGUITools.AddChild (a_object, m_characterSpecific);
			break;
		case eFightIconType.BossLeague1 :
		case eFightIconType.BossLeague2 :
		case eFightIconType.BossLeague3 :
		case eFightIconType.BossLeague4 :
			SetBossIcon(a_type, a_object);
			break;
		}

		// The boss path sets no l_child, so _isShowStamp has no effect for boss icons.
		if(l_child != null)
		{
			ClassStampController l_stampBtn = l_child.GetComponent<ClassStampController>();

			if(l_stampBtn != null)
			{
				l_stampBtn.SetStamp = _isShowStamp;
			}
		}
	}

	void SetBossIcon(eFightIconType a_iconType, GameObject a_obj)
	{
		GameObject l_child = NGUITools.AddChild (a_obj, m_bossFight);
		BossIconController l_bg = l_child.GetComponent<BossIconController> ();
		if (l_bg != null) 
		{
			// The boss icon picks its look from the league value; without the component the plain
			// prefab stays.
			l_bg.SetBossIcon(a_iconType);
		}
	}
}
