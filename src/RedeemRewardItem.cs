/*
 * Shows one redeemed reward in the reward grid. SetItem first hides every icon object and clears
 * the name, then switches on the item's category so that only one icon is visible. Currency shows
 * a gold or silver coin with an "x" quantity. A boost swaps the sprite on the boost icon. A
 * zombie, weapon or armor loads a texture into the one shared icon and shows its upper-cased
 * localized name with no quantity. Energy items show the energy icon.
 */
using UnityEngine;

using SecureData;
using I2.Loc;

public class RedeemRewardItem : MonoBehaviour {
	[SerializeField]
	private GameObject m_objGoldCoin;
	[SerializeField]
	private GameObject m_objSilverCoin;
	[SerializeField]
	private GameObject m_objBoostIcon;
	[SerializeField]
	private GameObject m_objEnergyIcon;
	[SerializeField]
	private GameObject m_objZombie_Wepon_ArmorIcon;

	[SerializeField]
	private UILabel m_itemQuantity;
	[SerializeField]
	private UILabel m_itemName;
	
	/// <summary>
	/// Everything is switched off before the switch, so a repeated call on the same instance leaves
	/// only the new category's icon showing.
	/// </summary>
	public void SetItem(ItemBase item){
		m_objGoldCoin.SetActive(false);
		m_objSilverCoin.SetActive(false);
		m_objBoostIcon.SetActive(false);
		m_objEnergyIcon.SetActive(false);
		m_objZombie_Wepon_ArmorIcon.SetActive(false);
		m_itemName.text = string.Empty;

		// A category with no case here leaves all icons hidden and the name empty. The quantity
		// label keeps whatever text it already had.
		switch (item.ItemCatagary) {
			case IAPStorePackItemCatagery.CURRENCY:
				// Enum.Parse throws if ItemKey is not an eCurrencyType name. A currency type other
				// than gold or silver shows no icon and leaves the quantity label unchanged.
				eCurrencyType currencyType = (eCurrencyType)System.Enum.Parse (typeof(eCurrencyType), item.ItemKey);
				if (currencyType == eCurrencyType.CURRENCY_GOLD_COINS) {
					m_objGoldCoin.SetActive(true);
					m_itemName.text = string.Empty;
					m_itemQuantity.text = "x"+ item.ItemQuantity;
				} else if (currencyType == eCurrencyType.CURRENCY_SILVER_COINS) {
					m_objSilverCoin.SetActive(true);
					m_itemName.text = string.Empty;
					ScriptLocalization.Get("KEY_SILVER");
					m_itemQuantity.text = "x"+ item.ItemQuantity;
				}
				break;
			case IAPStorePackItemCatagery.BOOST:
				m_objBoostIcon.SetActive(true);
				BoostBase boost = GameManager.Instance.WareHouse.BoostMgr.GetBoostByStringID (item.ItemKey);
				// The texture path computed from the boost is used directly as the sprite name on
				// the boost icon's UISprite.
				string boostTexturePath = StringIdentifier.GetBoostTexturePath(boost);
				m_itemName.text = string.Empty;
				m_objBoostIcon.GetComponent<UISprite>().spriteName = boostTexturePath;
				m_itemQuantity.text = "x"+item.ItemQuantity;
				break;
			case IAPStorePackItemCatagery.ZOMBIE:
				// The zombie config is looked up by the item key. The name shown is the localized,
				// upper-cased text of the zombie's Name key.
				AbstractZombieConfig zombieConfig = GameManager.Instance.PlayerProfile.ZombieConfigMgr.GetZombieConfigByKey(item.ItemKey);
				m_itemName.text = ScriptLocalization.Get(zombieConfig.MyZombie.Name).ToUpper();
				string path = StringIdentifier.GetZombieTexturePath(zombieConfig);
				m_objZombie_Wepon_ArmorIcon.GetComponent<UITexture>().mainTexture = AssetBundles.LoadResource(path) as Texture;
				m_objZombie_Wepon_ArmorIcon.SetActive(true);
				m_itemQuantity.text = string.Empty;
				break;
			case IAPStorePackItemCatagery.ZOMBIE_WEAPON:
				Equipment weaponConfig = GameManager.Instance.WareHouse.WeaponMgr.GetWeaponFromKey(item.ItemKey);
				m_itemName.text = ScriptLocalization.Get(weaponConfig.Name).ToUpper();
				string weaponTexturePath = StringIdentifier.GetWeaponTexturePath(weaponConfig);
				m_objZombie_Wepon_ArmorIcon.GetComponent<UITexture>().mainTexture = AssetBundles.LoadResource(weaponTexturePath) as Texture;
				m_objZombie_Wepon_ArmorIcon.SetActive(true);
				m_itemQuantity.text = string.Empty;
				break;
			case IAPStorePackItemCatagery.ZOMBIE_ARMOR:
				Equipment armorConfig = GameManager.Instance.WareHouse.ArmorMgr.GetArmorFromKey(item.ItemKey);
				m_itemName.text = ScriptLocalization.Get(armorConfig.Name).ToUpper();
				string armorTexturePath = StringIdentifier.GetArmorTexturePath(armorConfig);
				m_objZombie_Wepon_ArmorIcon.GetComponent<UITexture>().mainTexture = AssetBundles.LoadResource(armorTexturePath) as Texture;
				m_objZombie_Wepon_ArmorIcon.SetActive(true);
				m_itemQuantity.text = string.Empty;
				break;
			case IAPStorePackItemCatagery.ENERGY_FILL:
				m_objEnergyIcon.SetActive(true);
				// A full energy refill always reads "x10", whatever ItemQuantity holds.
				m_itemQuantity.text = "x10";
				m_itemName.text = string.Empty;
				break;
			case IAPStorePackItemCatagery.ENERGY_SLOTS:				
				m_objEnergyIcon.SetActive(true);
				m_itemQuantity.text = "x"+item.ItemQuantity;
				m_itemName.text = string.Empty;
				break;
		}
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
