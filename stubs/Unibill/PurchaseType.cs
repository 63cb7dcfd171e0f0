// Stand-in for Unibill's PurchaseType (kind of product).
public enum PurchaseType
{
    Consumable = 0
}
