// Stand-in for the OpenIAB billing plug-in (namespace OnePF), not the plug-in: there is no store
// here, so it answers unpaid and nothing is owned. Only a test's own call (pays, internal) makes
// it pay; then purchases are kept in memory and the plug-in's events are raised at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OnePF
{
    public static class OpenIAB
    {
        internal static bool pays;
        static readonly HashSet<string> owned = new HashSet<string>();

        // The store's SKUs are the game's own here, so there is nothing to map.
        public static void mapSku(string sku, string storeName, string storeSku) { }

        public static void init(Options options) => Debug.Log("OpenIAB: init, no store here");

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!pays)
            {
                OpenIABEventManager.purchaseFailedEvent?.Invoke(-1, "no store here: " + sku + " was not paid");
                return;
            }
            owned.Add(sku);
            OpenIABEventManager.purchaseSucceededEvent?.Invoke(new Purchase { Sku = sku });
        }

        public static void queryInventory(string[] skus) =>
            OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory(skus.Where(owned.Contains)));

        public static void consumeProduct(Purchase purchase)
        {
            if (owned.Remove(purchase.Sku)) OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
            else OpenIABEventManager.consumePurchaseFailedEvent?.Invoke(purchase.Sku + " is not owned");
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "STORE_GOOGLE";
    }

    public class Options
    {
        public int checkInventoryTimeoutMs;
        public int discoveryTimeoutMs;
        public bool checkInventory;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public enum OptionsVerifyMode { VERIFY_EVERYTHING }

    public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

    public class Purchase
    {
        public string Sku;
    }

    public class Inventory
    {
        readonly List<Purchase> purchases;

        public Inventory(IEnumerable<string> skus) => purchases = skus.Select(sku => new Purchase { Sku = sku }).ToList();

        public bool HasPurchase(string sku) => GetPurchase(sku) != null;

        public Purchase GetPurchase(string sku) => purchases.FirstOrDefault(p => p.Sku == sku);
    }

    public static class OpenIABEventManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent;
        public static Action<Inventory> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<Purchase> purchaseSucceededEvent;
        public static Action<int, string> purchaseFailedEvent;
        public static Action<Purchase> consumePurchaseSucceededEvent;
        public static Action<string> consumePurchaseFailedEvent;
    }
}
