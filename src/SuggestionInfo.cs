/// <summary>
/// One suggestion of the store suggestion popup: the card it shows, the store screen "Take me
/// there" opens, and its localized title and message.
/// </summary>
public class SuggestionInfo
{
	private eShowCard m_showCard;
	private eTakeToStore m_takeToStore;
	private string m_txtSuggTitle;
	private string m_txtSuggMsg;

	public SuggestionInfo(eShowCard a_showCard, eTakeToStore a_takeToStore, eSuggMsgTitleKey a_titleKey, eSuggSysMsgKey a_msgKey)
	{
		m_showCard = a_showCard;
		m_takeToStore = a_takeToStore;
		m_txtSuggTitle = I2.Loc.ScriptLocalization.Get(a_titleKey.ToString());
		m_txtSuggMsg = I2.Loc.ScriptLocalization.Get(a_msgKey.ToString());
	}

	public eShowCard ShowCard
	{
		get { return m_showCard; }
	}

	public eTakeToStore TakeToStore
	{
		get { return m_takeToStore; }
	}

	public string TxtSuggTitle
	{
		get { return m_txtSuggTitle; }
	}

	public string TxtSuggMsg
	{
		get { return m_txtSuggMsg; }
	}
}
