/*
 * Drives the store scripts against AndroidInAppPurchaseManager.Client, whose Inventory.purchased
 * lists the owned products and whose nextPurchaseGoesThrough decides whether the next purchase is
 * paid. Store fills the inventory, builds the purchase checker, a PurchaseButton that observes
 * CheckButtonPurchased and the game manager, then runs one frame so that the products already
 * owned are restored.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests : SceneTest
{
    /// <summary>
    /// The button from the latest Store call; its checks count the CheckButtonPurchased notices.
    /// </summary>
    PurchaseButton button;

    MineGamePlayManager Store(params string[] bought)
    {
        // Filled before any script starts, so the first frame sees the products as owned.
        AndroidInAppPurchaseManager.Client.Inventory.purchased.AddRange(bought);
        Make<CheckPurchasedManager>("CheckPurchasedManager", "CheckPurchasedManager");
        button = Make<PurchaseButton>();
        NotificationCenter.DefaultCenter.AddObserver(button, "CheckButtonPurchased");
        var store = Make<MineGamePlayManager>();
        Engine.Run(0.02f);
        return store;
    }

    [Fact]
    public void Awake_connects_and_restores_what_was_bought()
    {
        Store("play_offline", "remove_ads");
        Assert.True(MineBillingManager.isInited);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayOffline", 0));
        Assert.Equal(1, GameData.playOffline);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds", 0));
        // Two products restored, two notices.
        Assert.Equal(2, button.checks);
    }

    [Fact]
    public void The_store_answers_unpaid()
    {
        Store().PlayOffline();
        Assert.Equal(0, GameData.playOffline);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayOffline", 0));
        // Without nextPurchaseGoesThrough, nothing is enabled and nothing is printed.
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void A_purchase_that_goes_through_is_enabled_and_thanked_for_in_the_saved_language()
    {
        var store = Store();
        AndroidInAppPurchaseManager.Client.nextPurchaseGoesThrough = true;
        store.RemoveAds();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds", 0));
        Assert.Equal(1, button.checks);
        Assert.Contains("Package successfully purchased", output.ToString());
        PlayerPrefs.SetInt("Language", 1);
        AndroidInAppPurchaseManager.Client.nextPurchaseGoesThrough = true;
        store.PlayOffline();
        Assert.Equal(1, GameData.playOffline);
        // Language 1 switches the thanks to Italian.
        Assert.Contains("Pacchetto acquistato con successo", output.ToString());
    }

    [Fact]
    public void A_product_bought_already_answers_7()
    {
        Store("remove_ads").RemoveAds();
        Assert.Contains("Package already purchased", output.ToString());
    }

    [Fact]
    public void CheckPurchasedItems_applies_again_what_is_bought_but_not_what_was_consumed()
    {
        Store("play_offline", "remove_ads");
        MineBillingManager.consume("play_offline");
        PlayerPrefs.DeleteAll();
        MineBillingManager.CheckPurchasedItems();
        // play_offline was consumed, so after the prefs are wiped only RemoveAds comes back.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayOffline", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds", 0));
    }
}
