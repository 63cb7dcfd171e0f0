/// <summary>
/// One entry of a MonitorSystem unlock list: what kind of item it is, and whether it is the item
/// itself (a parent, shown as an icon) or only upgrades of it (counted as "more").
/// </summary>
public class MonitorStructure
{
	/// <summary>Kind of the unlocked item.</summary>
	public eEntityType m_entityType;
	/// <summary>True for the item itself, false for upgrades of the item.</summary>
	public bool m_parent;

	public MonitorStructure(eEntityType a_entityType, bool a_parent)
	{
		m_entityType = a_entityType;
		m_parent = a_parent;
	}
}
