/*
 * Connects the game to Google Play in-app billing and turns purchases into progress saved in
 * PlayerPrefs. Start initializes the billing plugin, subscribes the handlers and queries the
 * inventory for the five product ids. Both a live purchase and the inventory result set the no-ads
 * flag, unlock buses 2 to 6, or consume coin packs. Coins are credited only when a consume
 * succeeds, and a flag set by a live purchase makes that credit reopen the Store scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class AndroidInApps : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this component, so it is null until Start has run.
    /// </summary>
    public static AndroidInApps instance;

    /// <summary>
    /// True between a direct purchase of a coin pack and its consume callback, so the new balance
    /// is shown by reloading the Store; consumes started from the inventory result leave it false.
    /// </summary>
    private bool openStoreAfterConsume;

    // Use this for initialization
    void Start()
    {
        instance = this;

        string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

        GoogleIAB.init(key);

        // Handlers are subscribed before the inventory query so its result reaches
        // queryInventorySucceededEvent.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;

        // The same five ids are listed again in purchaseFailedEvent; a new product must go in both
        // lists and be matched in the handlers.
        var skus = new string[] { "com.bus.racing.game.noads", "com.bus.racing.game.10000coins", "com.bus.racing.game.50000coins", "com.bus.racing.game.100000coins", "com.bus.racing.game.unlockbuses" };
        GoogleIAB.queryInventory(skus);
    }

    // Called by the store's buttons with a product id.
    public void BuyProduct(string productId)
    {
        // The outcome arrives later through purchaseSucceededEvent or purchaseFailedEvent.
        GoogleIAB.purchaseProduct(productId);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        if (purchase.productId == "com.bus.racing.game.noads")
        {
            PlayerPrefs.SetInt("NoAdsBuy", 1);
        }

        // Coin packs are consumable, and coins are added only in consumePurchaseSucceededEvent, so
        // a pack counts once Google Play confirms the consume.
        if (CoinsForProduct(purchase.productId) > 0)
        {
            openStoreAfterConsume = true;
            GoogleIAB.consumeProduct(purchase.productId);
        }

        if (purchase.productId == "com.bus.racing.game.unlockbuses")
        {
            PlayerPrefs.SetInt("Bus2Unlocked", 1);
            PlayerPrefs.SetInt("Bus3Unlocked", 1);
            PlayerPrefs.SetInt("Bus4Unlocked", 1);
            PlayerPrefs.SetInt("Bus5Unlocked", 1);
            PlayerPrefs.SetInt("Bus6Unlocked", 1);
        }
    }

    void purchaseFailedEvent(string error, int errorCode)
    {
        var skus = new string[] { "com.bus.racing.game.noads", "com.bus.racing.game.10000coins", "com.bus.racing.game.50000coins", "com.bus.racing.game.100000coins", "com.bus.racing.game.unlockbuses" };
        // Querying again after a failure lets queryInventorySucceededEvent grant anything already
        // owned, such as a pack that was bought but not yet consumed.
        GoogleIAB.queryInventory(skus);
    }

    void queryInventoryFailedEvent(string error)
    {
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // Example: consuming the 50000 pack with a balance of 5000 leaves TotalCoins at 55000.
        int coins = CoinsForProduct(purchase.productId);
        if (coins > 0)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + coins);
            if (openStoreAfterConsume)
            {
                // Cleared before loading so a later consume from the inventory result does not
                // reload the Store too.
                openStoreAfterConsume = false;
                SceneManager.LoadScene("Store");
            }
        }
    }

    /// <summary>
    /// A result of 0 means the product is not a coin pack; callers use that as their test for a
    /// consumable.
    /// </summary>
    private int CoinsForProduct(string productId)
    {
        if (productId == "com.bus.racing.game.10000coins")
            return 10000;
        if (productId == "com.bus.racing.game.50000coins")
            return 50000;
        if (productId == "com.bus.racing.game.100000coins")
            return 100000;
        return 0;
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // Runs for each owned product at launch, restoring the non-consumable rewards and
        // consuming any leftover coin pack so its coins arrive through the consume callback
        // without a scene change.
        foreach (GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.bus.racing.game.noads")
            {
                PlayerPrefs.SetInt("NoAdsBuy", 1);
            }

            if (CoinsForProduct(purchase.productId) > 0)
            {
                GoogleIAB.consumeProduct(purchase.productId);
            }

            if (purchase.productId == "com.bus.racing.game.unlockbuses")
            {
                PlayerPrefs.SetInt("Bus2Unlocked", 1);
                PlayerPrefs.SetInt("Bus3Unlocked", 1);
                PlayerPrefs.SetInt("Bus4Unlocked", 1);
                PlayerPrefs.SetInt("Bus5Unlocked", 1);
                PlayerPrefs.SetInt("Bus6Unlocked", 1);
            }
        }
    }




}
