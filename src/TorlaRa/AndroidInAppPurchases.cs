/*
 * Runs Google Play billing through OpenIAB as a purchase-then-consume flow. Start maps each
 * configured SKU and initialises the store with the public key. PurchaseItem records the SKU and
 * callback in static fields and starts the purchase. When the purchase succeeds, the inventory for
 * that SKU is queried; a successful query stores the inventory, consumes the purchase and notifies
 * the callback. The pending SKU is one static field, so a second PurchaseItem before the first
 * finishes replaces it.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;

namespace TorlaRa
{
	public class AndroidInAppPurchases : MonoBehaviour {
				/// <summary>
				/// The latest inventory from a successful query. While it is null, mConsumeProduct
				/// does nothing.
				/// </summary>
				private static OnePF.Inventory _inventory=null;
				public string[] SKUs;
				public string googlePublicKey;
				/// <summary>
				/// Static, so the pending SKU and callback are shared by every instance and
				/// replaced on each PurchaseItem.
				/// </summary>
				static string mCurrentPurchasedItem;
				static IinAppPurchaseEvents callbackObj;

				void OnEnable() 
				{
						print("InAppPurchases::Removing Events..");
						// Handlers are removed before being added, so each of this object's
						// handlers is attached only once even if OnEnable runs again.
						OpenIABEventManager.billingSupportedEvent 			-= billingSupportedEvent;					
						OpenIABEventManager.billingNotSupportedEvent 		-= billingNotSupportedEvent;					
						OpenIABEventManager.queryInventorySucceededEvent 	-= queryInventorySucceededEvent;		
						OpenIABEventManager.queryInventoryFailedEvent 		-= queryInventoryFailedEvent;			
						OpenIABEventManager.purchaseSucceededEvent 			-= purchaseSucceededEvent;				
						OpenIABEventManager.purchaseFailedEvent 			-= purchaseFailedEvent;					
						OpenIABEventManager.consumePurchaseSucceededEvent 	-= consumePurchaseSucceededEvent;		
						OpenIABEventManager.consumePurchaseFailedEvent 		-= consumePurchaseFailedEvent;
						
						OpenIABEventManager.billingSupportedEvent 			+= billingSupportedEvent;					
						OpenIABEventManager.billingNotSupportedEvent 		+= billingNotSupportedEvent;					
						OpenIABEventManager.queryInventorySucceededEvent 	+= queryInventorySucceededEvent;		
						OpenIABEventManager.queryInventoryFailedEvent 		+= queryInventoryFailedEvent;			
						OpenIABEventManager.purchaseSucceededEvent 			+= purchaseSucceededEvent;				
						OpenIABEventManager.purchaseFailedEvent 			+= purchaseFailedEvent;					
						OpenIABEventManager.consumePurchaseSucceededEvent 	+= consumePurchaseSucceededEvent;		
						OpenIABEventManager.consumePurchaseFailedEvent 		+= consumePurchaseFailedEvent;	
						print("InAppPurchases::Adding Events..");
				}
				
				void OnDisable() 
				{
						OpenIABEventManager.billingSupportedEvent 			-= billingSupportedEvent;					
						OpenIABEventManager.billingNotSupportedEvent 		-= billingNotSupportedEvent;					
						OpenIABEventManager.queryInventorySucceededEvent 	-= queryInventorySucceededEvent;		
						OpenIABEventManager.queryInventoryFailedEvent 		-= queryInventoryFailedEvent;			
						OpenIABEventManager.purchaseSucceededEvent 			-= purchaseSucceededEvent;				
						OpenIABEventManager.purchaseFailedEvent 			-= purchaseFailedEvent;					
						OpenIABEventManager.consumePurchaseSucceededEvent 	-= consumePurchaseSucceededEvent;		
						OpenIABEventManager.consumePurchaseFailedEvent 		-= consumePurchaseFailedEvent;
						print("InAppPurchases::Removing Events..");
				}
				
				
				 void Start () 
				{
				    for (int i = 0; i < SKUs.Length; i++) 
				    {
				        // Each SKU is mapped to the same name for the Google store.
				        OpenIAB.mapSku(SKUs[i], OpenIAB_Android.STORE_GOOGLE, SKUs[i]);
				    }
				
				    var options = new Options();
				    options.checkInventoryTimeoutMs = 20000;
				    options.discoveryTimeoutMs = 10000;
				    // Inventory is not checked at init; in this class, only QueryInventory fetches
				    // it, after a purchase succeeds.
				    options.checkInventory = false;
				    options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
					// With VERIFY_EVERYTHING, this public key is the one given for the Google
					// store.
					options.storeKeys = new Dictionary<string, string> {{ OpenIAB_Android.STORE_GOOGLE, googlePublicKey }};
				    options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
				    OpenIAB.init(options);
				}
				 static void QueryInventory(string  sku)
				{
						print("InAppPurchases::QueryInventory");
						OpenIAB.queryInventory(new string[]{sku});
				}
				
				  public  static void PurchaseItem(string sku, MonoBehaviour context )
				{
						print("InAppPurchases::PurchaseItem");
						// A context that does not implement IinAppPurchaseEvents makes the "as"
						// cast yield null, which clears the callback. A null context keeps the
						// previous callback.
						if(context!=null)
						{
								callbackObj = context as IinAppPurchaseEvents;
						}
						mCurrentPurchasedItem = sku;
						// An empty string is passed as the second argument of the purchase call.
						OpenIAB.purchaseProduct(sku, string.Empty);
				}
				
				static void mConsumeProduct(string sku)
				{
						// Both the inventory and a matching purchase must exist; otherwise nothing
						// is consumed and the callback is not told.
						if(_inventory != null && _inventory.HasPurchase(sku))
						{
								OpenIAB.consumeProduct(_inventory.GetPurchase(sku));
								print("InAppPurchases::consumeProduct");
								if(callbackObj != null)
								{
										// The callback fires right after the consume request. It
										// does not wait for consumePurchaseSucceededEvent, which
										// is empty.
										callbackObj.PurchaseSuccessful(sku);
										print("InAppPurchases::callbackObj.PurchaseSuccessful");
								}
						}
				}
				
				/// <summary>
				/// OpenIAB Events
				/// </summary>
				void billingSupportedEvent()
				{
				}
				void billingNotSupportedEvent(string error)
				{
						print("Billing not Supported. With Error::" + error);
				}
				
				static void queryInventorySucceededEvent(Inventory inventory)
				{
						// A null inventory is ignored, so the earlier inventory stays and nothing
						// is consumed.
						if(inventory!=null)
						{
								_inventory = inventory;
								mConsumeProduct(mCurrentPurchasedItem);
						}
				}
				
				void queryInventoryFailedEvent(string error)
				{
						print("queryInventoryFailedEvent Failed. With Error::" + error);
				}
				
				static void purchaseSucceededEvent(Purchase purchase)
				{
						// The SKU comes from the stored field, not from the purchase argument.
						QueryInventory(mCurrentPurchasedItem);
				}
				
				void purchaseFailedEvent(int errorCode, string errorMessage)
				{
						print("purchaseFailedEvent Failed. With Error::" + errorMessage);
				}
				
				void consumePurchaseSucceededEvent(Purchase purchase)
				{
				}
				
				void consumePurchaseFailedEvent(string error)
				{
						print("consumePurchaseFailedEvent Failed. With Error::" + error);
				}
	}
}
