// Stand-in for the maker's popup plug-in (RG.POPUP): a popup's own show animation; no animation plays here.
using UnityEngine;

namespace RG.POPUP
{
    public class PopUpCustomAnimation : MonoBehaviour
    {
        /// <summary>Whether the popup's animations have ended; always, as none plays here.</summary>
        public bool IsAllAnimFinished()
        {
            return true;
        }
    }
}
