// Stand-in for Unibill (Outlinegames) billing: no store here, so it answers unpaid; a purchase is approved only when a test sets TestApprovePurchases.
using System;
using UnityEngine;

public static class Unibiller
{
    private static bool m_initialised;

    /// <summary>Raised when Initialise finishes.</summary>
    public static event Action<UnibillState> onBillerReady;
    /// <summary>Raised when a purchase succeeds; only under TestApprovePurchases.</summary>
    public static event Action<PurchasableItem> onPurchaseComplete;
    /// <summary>Raised when the buyer cancels a purchase; every purchase here unless approved by a test.</summary>
    public static event Action<PurchasableItem> onPurchaseCancelled;
    /// <summary>Raised when a purchase fails (here: when billing was not initialised).</summary>
    public static event Action<PurchasableItem> onPurchaseFailed;

    /// <summary>Stand-in only, never set by the game: a test sets it to let purchases succeed.</summary>
    public static bool TestApprovePurchases;

    /// <summary>True once Initialise has run.</summary>
    public static bool Initialised
    {
        get { return m_initialised; }
    }

    /// <summary>The products the store knows: none here.</summary>
    public static PurchasableItem[] AllPurchasableItems
    {
        get { return new PurchasableItem[0]; }
    }

    /// <summary>Connects to the store: here it is ready at once, with no products.</summary>
    public static void Initialise()
    {
        m_initialised = true;
        if (onBillerReady != null)
        {
            onBillerReady(UnibillState.SUCCESS);
        }
    }

    /// <summary>Starts buying a product by id.</summary>
    public static void initiatePurchase(string purchasableId, string developerPayload = "")
    {
        initiatePurchase(new PurchasableItem(purchasableId, PurchaseType.Consumable), developerPayload);
    }

    /// <summary>Starts buying a product: it fails before Initialise, and is cancelled unless a test approves purchases.</summary>
    public static void initiatePurchase(PurchasableItem item, string developerPayload = "")
    {
        Debug.Log("Unibill: purchase " + item.Id + (TestApprovePurchases ? " approved by test" : " not paid"));
        if (!m_initialised)
        {
            if (onPurchaseFailed != null)
            {
                onPurchaseFailed(item);
            }
        }
        else if (TestApprovePurchases)
        {
            if (onPurchaseComplete != null)
            {
                onPurchaseComplete(item);
            }
        }
        else if (onPurchaseCancelled != null)
        {
            onPurchaseCancelled(item);
        }
    }
}
