/*
 * Turns store events into the game's transaction records. The constructor subscribes its own
 * handlers to the four public Action fields, so whatever invokes those fields runs these handlers.
 * Product setup copies store prices into the cached product list. Each purchase outcome becomes a
 * Store.Transaction, which is passed to the shared store's TranactionFinished callback when one is
 * subscribed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;

public class InAPPStore
{
	public Action<PurchasableItem[],List<UFZStroeProduct>> InitialisedProduct;
	public Action<UFZStroeProduct> ConsumeProduct;
	public Action<UFZStroeProduct> PurchasedCancelled;
	public Action<UFZStroeProduct> PurchasedFailed;

	public InAPPStore()
	{
		InitialisedProduct+=OnInitialisedProduct;
		ConsumeProduct+=OnConsunePurchaseProduct;
		PurchasedCancelled+=OnCancelledProduct;
		PurchasedFailed+=OnFailedProduct;
	}

	~InAPPStore()
	{
		InitialisedProduct-=OnInitialisedProduct;
		ConsumeProduct-=OnConsunePurchaseProduct;
		PurchasedCancelled-=OnCancelledProduct;
		PurchasedFailed-=OnFailedProduct;
	}	 

	private void OnInitialisedProduct (PurchasableItem[] _Pitems, List<UFZStroeProduct>_products)
	{
		if (_Pitems != null && _products!= null)
		{
			foreach (PurchasableItem _item in _Pitems)
			{
				// Products are matched by ID. A store item with no cached product is skipped, and
				// a cached product with no store item keeps its old values.
				UFZStroeProduct cachedProduct =_products.FirstOrDefault(p => p.productID.Equals(_item.Id));
				if (cachedProduct != null)
				{
					var sm1 = I2.Loc.ScriptLocalization.Get( _item.name);

					if (UnityEngine.Debug.isDebugBuild)
					{
						string Line = string.Format(" Name : {0} , localizedTitle : {1}  , localizedPriceString : {2} ,  priceInLocalCurrency : {3}  , localizedDescription : {4} ",
			                _item.name, _item.localizedTitle, _item.localizedPriceString, _item.priceInLocalCurrency, _item.localizedDescription);
					}
					
					// Price, currency code and price label come straight from the store item, so
					// displayed prices use the store's local currency.
					cachedProduct.price = (float)_item.priceInLocalCurrency;
					cachedProduct.m_currencyCode = _item.isoCurrencySymbol;
					cachedProduct.priceLable = _item.localizedPriceString;
					if (_item.PurchaseType == PurchaseType.Consumable)
					{
						cachedProduct.Consumable = true;
					}
					else
					{
						cachedProduct.Consumable = false;
					}
				}
			}
			// The store is marked initialised whenever both arrays were given, even if no product
			// matched.
			SecureData.GameManager.Instance.GetIAPStore.IsInitialised=true;
		}

	}

	private void OnConsunePurchaseProduct (UFZStroeProduct _product)
	{ 
		UnityEngine.Debug.Log("Dev  :  OnConsunePurchaseProduct  "+_product.productID);
		
		Store.Transaction tranaction = new Store.Transaction();
		
		if (_product!=null)
		{
			tranaction.PurchasedProduct=_product;
			// A consumed purchase always counts as one unit. The receipt is copied into the
			// transaction before the product's own copy is cleared, so a later transaction for the
			// same product starts with an empty receipt.
			tranaction.Quantity=1;
			tranaction.Receipt =_product.Receipt;
			tranaction.Result = TransactionResult.Successful;
			_product.Receipt=string.Empty;
		}
		else
		{
			// With no product, the transaction is reported as failed with nothing attached.
			tranaction.Result = TransactionResult.Failed;
		}
		if (SecureData.GameManager.Instance.GetIAPStore.TranactionFinished!=null)
		{
			SecureData.GameManager.Instance.GetIAPStore.TranactionFinished(tranaction);
		}
	}

	private void OnCancelledProduct (UFZStroeProduct _product)
	{
		UnityEngine.Debug.Log("Dev  :  OnCancelledProduct  "+_product.productID);
		Store.Transaction tranaction = new Store.Transaction();		
		if (_product!=null)
		{
			tranaction.PurchasedProduct=_product;
			tranaction.Quantity=1;
			tranaction.Receipt =_product.Receipt;
			// Cancel and fail records match a successful one except for the result, and the
			// product keeps its receipt.
			tranaction.Result = TransactionResult.Cancelled;

		}
		if (SecureData.GameManager.Instance.GetIAPStore.TranactionFinished!=null)
		{
			SecureData.GameManager.Instance.GetIAPStore.TranactionFinished(tranaction);
		}
	}

	private void OnFailedProduct (UFZStroeProduct _product)
	{
		UnityEngine.Debug.Log("Dev  :  OnFailedProduct  "+_product.productID);
		Store.Transaction tranaction = new Store.Transaction();
		
		if (_product!=null)
		{
			tranaction.PurchasedProduct=_product;
			tranaction.Quantity=1;
			tranaction.Receipt =_product.Receipt;
			tranaction.Result = TransactionResult.Failed;
			
		}
		if (SecureData.GameManager.Instance.GetIAPStore.TranactionFinished!=null)
		{
			SecureData.GameManager.Instance.GetIAPStore.TranactionFinished(tranaction);
		}
	}
}
