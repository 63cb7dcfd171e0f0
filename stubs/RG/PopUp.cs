// Stand-in for the maker's popup plug-in (RG.POPUP): the base of every popup the PopUpManager opens.
using System;
using UnityEngine;

namespace RG.POPUP
{
    public class PopUp : MonoBehaviour
    {
        /// <summary>The game manager, set in Start.</summary>
        protected SecureData.GameManager m_myGameManager;
        /// <summary>The popup's show animation (the prefab's; added in Start here).</summary>
        protected PopUpCustomAnimation m_customAnimation;

        /// <summary>Called after the popup closes.</summary>
        public Action OnClosed;
        /// <summary>When set, the back key calls this instead of closing the popup.</summary>
        public Action OnBackKey;
        /// <summary>Called with true when the user taps the popup's background to skip.</summary>
        public Action<bool> SkipAction;

        private PopUpManager m_manager;
        private bool m_closeOnTap;
        private bool m_isClosed;

        /// <summary>The name the popup was opened with.</summary>
        public string PopUpID { get; set; }

        /// <summary>Who opened the popup.</summary>
        public ePopupType PopupType { get; set; }

        /// <summary>When set, closing this popup closes every other open popup too.</summary>
        public bool IsRemoveAllPopUp { get; set; }

        internal PopUpManager Manager
        {
            set { m_manager = value; }
        }

        public virtual void Start()
        {
            m_myGameManager = SecureData.GameManager.Instance;
            if (m_customAnimation == null)
            {
                m_customAnimation = GetComponent<PopUpCustomAnimation>();
            }
            if (m_customAnimation == null)
            {
                m_customAnimation = gameObject.AddComponent<PopUpCustomAnimation>();
            }
        }

        public virtual void Update()
        {
        }

        /// <summary>Removes the popup from its manager, destroys its object and calls OnClosed.</summary>
        public virtual void Close()
        {
            if (m_isClosed)
            {
                return;
            }
            m_isClosed = true;
            if (m_manager != null)
            {
                m_manager.OnPopUpClosed(this);
            }
            Destroy(gameObject);
            if (OnClosed != null)
            {
                OnClosed();
            }
        }

        /// <summary>Makes a tap on the popup's background close it.</summary>
        public void SetClosPopUpOnTap()
        {
            m_closeOnTap = true;
        }

        /// <summary>
        /// A tap on the popup's background (the plug-in wires the background collider here): offers a skip,
        /// then closes the popup if SetClosPopUpOnTap was called.
        /// </summary>
        public void OnBackgroundTap()
        {
            if (SkipAction != null)
            {
                SkipAction(true);
            }
            if (m_closeOnTap)
            {
                Close();
            }
        }
    }
}
