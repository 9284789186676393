// Stand-in for Prime31's Android plug-ins: Google Play billing (GoogleIAB, GoogleIABManager) and
// AdMob interstitials (AdMobAndroid). No store or ad server is reached. Billing answers unpaid: a
// purchase fails and nothing is owned, unless a test's own call sets `paid` or adds to `owned`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;

        public override string ToString() => productId;
    }

    public class GoogleSkuInfo
    {
        public string productId;

        public override string ToString() => productId;
    }

    public static class GoogleIABManager
    {
        public static Action<GooglePurchase> purchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string> queryInventoryFailedEvent;
        public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    }

    public static class GoogleIAB
    {
        // Products the store holds as bought, and whether a purchase is paid: only tests set them.
        public static readonly List<string> owned = new List<string>();
        public static bool paid;

        public static void init(string publicKey)
        {
            Debug.Log("billing: init");
        }

        public static void queryInventory(string[] skus)
        {
            GoogleIABManager.queryInventorySucceededEvent?.Invoke(
                owned.Where(skus.Contains).Select(id => new GooglePurchase { productId = id }).ToList(),
                skus.Select(id => new GoogleSkuInfo { productId = id }).ToList());
        }

        public static void purchaseProduct(string sku)
        {
            if (!paid)
            {
                GoogleIABManager.purchaseFailedEvent?.Invoke("billing: purchase not paid", 1);
                return;
            }
            owned.Add(sku);
            GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        }

        public static void consumeProduct(string productId)
        {
            if (owned.Remove(productId))
                GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = productId });
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj is IEnumerable list ? string.Join(", ", list.Cast<object>()) : obj);
        }
    }

    public static class AdMobAndroid
    {
        // Whether an interstitial is loaded, and how many were shown (the phone's screen is not rebuilt).
        public static bool loaded;
        public static int shownCount;

        public static void requestInterstital(string adUnitId)
        {
            loaded = true;
            Debug.Log("admob: interstitial loaded");
        }

        public static bool isInterstitalReady() => loaded;

        public static void displayInterstital()
        {
            loaded = false;
            shownCount++;
            Debug.Log("admob: interstitial shown");
        }
    }
}
