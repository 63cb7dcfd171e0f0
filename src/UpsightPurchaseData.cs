/*
 * Plain mutable record of one purchase: product identifier, quantity, price and store.
 */
using UnityEngine;

public class UpsightPurchaseData
{
    
    public string productIdentifier;
    public int quantity;
    public double price;
    public string store;
}
