/*
 * Describes purchasable store packs. ItemBase is one entry with a category, key and quantity, and
 * IAPStorePackDefination groups those entries with a pack id, image URL and pack type. The pack
 * type decides whether the pack counts as non-consumable and whether it should still be offered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace SecureData
{
	[Serializable]
	public class ItemBase
	{
       
		private IAPStorePackItemCatagery m_Itemcatagary;
		private string m_itemKey;
		private int m_Quantity;

		public ItemBase ()
		{
		}

		public IAPStorePackItemCatagery ItemCatagary {
			get { return m_Itemcatagary; }
			set { m_Itemcatagary = value; }
		}

		public string ItemKey {
			get { return m_itemKey; }
			set { m_itemKey = value; }
		}

		public int ItemQuantity {
			get { return m_Quantity; }
			set { m_Quantity = value; }
		}
	}

	[Serializable]
	public class IAPStorePackDefination
	{

		private IAPStorePackID m_packId;
		private string m_PackImageURL;
		private List<ItemBase> m_PackItemList;
		private IAPStorePackType m_storePackType;

		public IAPStorePackDefination ()
		{
			// The list is created here and exposed only through a getter, so callers add items to
			// it in place.
			m_PackItemList = new List<ItemBase> ();
		}


		public IAPStorePackID PackID {
			get { return m_packId; }
			set { m_packId = value; }
		}

		public string PackImageURL {
			get { return m_PackImageURL; }
			set { m_PackImageURL = value; }
		}

		public List<ItemBase> PackItemList {
			get { return m_PackItemList; }
		}

		public IAPStorePackType StorePackType {
			get { return m_storePackType; }
			set { m_storePackType = value; }
		}

		~IAPStorePackDefination ()
		{
			if (m_PackItemList != null) {
				m_PackItemList.Clear ();
				m_PackItemList = null;
			}
		}

		/// <summary>
		/// Only NonConsumable yields true; None and every other type yield false.
		/// </summary>
		public bool isPackNonConsumable ()
		{ 
			if (m_storePackType == IAPStorePackType.None) {
				return false;
			} else if (m_storePackType == IAPStorePackType.NonConsumable) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false only for a NonConsumable pack whose id string is stored as true in
		/// DataSaveUtility. A pack with no stored entry reads false and stays valid, and None or
		/// any other type is always valid.
		/// </summary>
		public bool isValidItemToAddToStore ()
		{ 
			if (m_storePackType == IAPStorePackType.None) {
				return true;
			} else if (m_storePackType == IAPStorePackType.NonConsumable) {
				
				if (DataSaveUtility.Instance.GetBool (m_packId.ToString (), false) == false) {
					return true;
				}
				return false;
			}
			return true;
		}

	}
}
