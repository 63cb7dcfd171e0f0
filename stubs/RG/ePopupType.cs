// Stand-in for the maker's popup plug-in (RG.POPUP): who opened a popup.
namespace RG.POPUP
{
    public enum ePopupType
    {
        BYUSER = 0,
        BYGAME = 1
    }
}
