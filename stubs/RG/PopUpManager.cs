// Stand-in for the maker's popup plug-in (RG.POPUP): opens popups by name and keeps the open ones, newest on top.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace RG.POPUP
{
    public class PopUpManager : MonoBehaviour
    {
        /// <summary>
        /// Popup prefabs whose component class has another name than the prefab. In Unity each prefab carries
        /// its component; here the class is found by name, so these are listed (from the game's casts).
        /// </summary>
        private static readonly Dictionary<string, string> m_prefabComponents = new Dictionary<string, string>
        {
            { "ExitConfirmationPopup", "ExitConfirmationPopupController" },
            { "GoogleService", "GoogleServices" },
            { "KnucklesOnlyUnlockedMsg", "KnucklesOnlyMsgPopup" },
            { "MoveControls", "MoveControlsController" },
            { "MoveUnlock", "MoveUnlockPopupController" },
            { "SoftGating", "SoftGatingPopup" },
            { "TryOutPurchasePopup", "TryOutZombiePurchasePopup" },
            { "Redeem_SingletxtPopup", "RedeemScreen_OneBtnPopup" },
            { "RedeemScreen_Noreward", "RedeemScreen_NoReward" },
            { "WranglerLvlUp", "WranglerLvlUpPopupController" },
            { "InsufficientArmorWeaponDurability", "InsufficientDurabilityAlert" }
        };

        private static Dictionary<string, Type> m_popupTypes = new Dictionary<string, Type>();

        /// <summary>The popup prefabs the scene gives, by name: a popup with a prefab here opens as a copy of it.</summary>
        [SerializeField]
        private List<GameObject> m_popupPrefabs = new List<GameObject>();

        private List<PopUp> m_openPopups = new List<PopUp>();

        /// <summary>The popup on top, or null when none is open.</summary>
        public PopUp CurrentPopup
        {
            get
            {
                // A popup destroyed without Close (for example by a scene load) no longer counts.
                m_openPopups.RemoveAll(p => p == null);
                return m_openPopups.Count > 0 ? m_openPopups[m_openPopups.Count - 1] : null;
            }
        }

        /// <summary>True while a popup is open.</summary>
        public bool IsPopUpActive
        {
            get { return CurrentPopup != null; }
        }

        /// <summary>
        /// Opens the popup named a_popupName under this one, a copy of its prefab or else a new object with its
        /// class, and puts it on top. a_flag is the plug-in's display option; nothing is drawn here, so it
        /// changes nothing.
        /// </summary>
        public PopUp CreatePop(string a_popupName, ePopupType a_type, bool a_flag = false)
        {
            GameObject l_prefab = m_popupPrefabs.Find(p => p != null && p.name == a_popupName);
            GameObject l_object = l_prefab != null ? (GameObject)Instantiate(l_prefab) : new GameObject(a_popupName);
            l_object.name = a_popupName;
            l_object.transform.parent = transform;
            PopUp l_popup = l_prefab != null ? l_object.GetComponent<PopUp>() : (PopUp)l_object.AddComponent(FindPopUpType(a_popupName));
            l_popup.PopUpID = a_popupName;
            l_popup.PopupType = a_type;
            l_popup.Manager = this;
            m_openPopups.Add(l_popup);
            return l_popup;
        }

        /// <summary>The back key: runs the top popup's OnBackKey when it has one, else closes it.</summary>
        public void OnBackKey()
        {
            PopUp l_popup = CurrentPopup;
            if (l_popup == null)
            {
                return;
            }
            if (l_popup.OnBackKey != null)
            {
                l_popup.OnBackKey();
            }
            else
            {
                l_popup.Close();
            }
        }

        /// <summary>Called by PopUp.Close.</summary>
        internal void OnPopUpClosed(PopUp a_popup)
        {
            m_openPopups.Remove(a_popup);
            if (a_popup.IsRemoveAllPopUp)
            {
                foreach (PopUp l_other in m_openPopups.ToArray())
                {
                    if (l_other != null)
                    {
                        l_other.Close();
                    }
                }
            }
        }

        /// <summary>The PopUp subclass that the popup's prefab carries; plain PopUp when the game has none.</summary>
        private static Type FindPopUpType(string a_popupName)
        {
            Type l_type;
            if (m_popupTypes.TryGetValue(a_popupName, out l_type))
            {
                return l_type;
            }

            string l_className;
            if (!m_prefabComponents.TryGetValue(a_popupName, out l_className))
            {
                l_className = a_popupName;
            }

            l_type = FindPopUpClass(typeof(PopUp).Assembly, l_className);
            foreach (Assembly l_assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (l_type != null)
                {
                    break;
                }
                l_type = FindPopUpClass(l_assembly, l_className);
            }

            if (l_type == null)
            {
                l_type = typeof(PopUp);
            }
            m_popupTypes[a_popupName] = l_type;
            return l_type;
        }

        private static Type FindPopUpClass(Assembly a_assembly, string a_className)
        {
            Type[] l_types;
            try
            {
                l_types = a_assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                l_types = e.Types;
            }
            foreach (Type l_type in l_types)
            {
                if (l_type != null && l_type.Name == a_className && typeof(PopUp).IsAssignableFrom(l_type))
                {
                    return l_type;
                }
            }
            return null;
        }
    }
}
