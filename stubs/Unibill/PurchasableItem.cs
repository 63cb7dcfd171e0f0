// Stand-in for Unibill's PurchasableItem: a product as the store describes it.
public class PurchasableItem
{
    public PurchasableItem(string a_id, PurchaseType a_purchaseType)
    {
        Id = a_id;
        name = a_id;
        PurchaseType = a_purchaseType;
        localizedTitle = a_id;
        localizedDescription = string.Empty;
        localizedPriceString = string.Empty;
        isoCurrencySymbol = string.Empty;
    }

    /// <summary>Product id.</summary>
    public string Id { get; private set; }
    /// <summary>Display name.</summary>
    public string name { get; private set; }
    /// <summary>Consumable, non-consumable or subscription.</summary>
    public PurchaseType PurchaseType { get; private set; }
    /// <summary>Title from the store.</summary>
    public string localizedTitle { get; private set; }
    /// <summary>Description from the store.</summary>
    public string localizedDescription { get; private set; }
    /// <summary>Price text from the store, with its currency sign.</summary>
    public string localizedPriceString { get; private set; }
    /// <summary>Price from the store.</summary>
    public decimal priceInLocalCurrency { get; private set; }
    /// <summary>ISO currency code from the store.</summary>
    public string isoCurrencySymbol { get; private set; }
}
