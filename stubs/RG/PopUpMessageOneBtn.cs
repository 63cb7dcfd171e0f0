// Stand-in for the maker's popup plug-in (RG.POPUP): the generic one-button message popup; it keeps its title and message.
namespace RG.POPUP
{
    public class PopUpMessageOneBtn : PopUp
    {
        private string m_title = string.Empty;
        private string m_message = string.Empty;

        /// <summary>Sets the title text.</summary>
        public string SetTitle
        {
            set { m_title = value; }
        }

        /// <summary>Sets the message text.</summary>
        public string SetMessage
        {
            set { m_message = value; }
        }
    }
}
