// Stand-in for the Android native plug-in's in-app billing service, not the service: connecting and retrieving the
// product details succeed; it answers unpaid. Its inventory holds only what a test's own call puts there, and a
// purchase goes through only where a test's own call set nextPurchaseGoesThrough.
using System;
using System.Collections.Generic;

public class GooglePurchaseTemplate
{
    public string SKU;
}

// The store's answers: 0 done, 1 not paid (cancelled), 7 owned already, 8 not owned.
public class BillingResult
{
    public int response;
    public GooglePurchaseTemplate purchase;

    public BillingResult(int response, string SKU = null)
    {
        this.response = response;
        purchase = new GooglePurchaseTemplate { SKU = SKU };
    }

    public bool isSuccess => response == 0;
}

public class AndroidInventory
{
    public readonly List<string> purchased = new List<string>();

    public bool IsProductPurchased(string SKU) => purchased.Contains(SKU);
}

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    public static AndroidInAppPurchaseManager Client { get; private set; } = new AndroidInAppPurchaseManager();
    public readonly AndroidInventory Inventory = new AndroidInventory();
    public bool nextPurchaseGoesThrough;
    readonly List<string> products = new List<string>();

    public static AndroidInAppPurchaseManager Instance => Client;

    // A new, empty store with no listeners, for a test to start from.
    public static void Reset()
    {
        Client = new AndroidInAppPurchaseManager();
        ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
    }

    public void AddProduct(string SKU) => products.Add(SKU);
    public void Connect() => ActionBillingSetupFinished?.Invoke(new BillingResult(0));
    public void LoadStore(string base64EncodedPublicKey) => Connect();
    public void RetrieveProducDetails() => ActionRetrieveProducsFinished?.Invoke(new BillingResult(0));

    public void Purchase(string SKU)
    {
        int response = Inventory.IsProductPurchased(SKU) ? 7 : nextPurchaseGoesThrough && products.Contains(SKU) ? 0 : 1;
        nextPurchaseGoesThrough = false;
        if (response == 0)
        {
            Inventory.purchased.Add(SKU);
        }
        ActionProductPurchased?.Invoke(new BillingResult(response, SKU));
    }

    public void Consume(string SKU) => ActionProductConsumed?.Invoke(new BillingResult(Inventory.purchased.Remove(SKU) ? 0 : 8, SKU));
}

// The native dialog's stand-in: prints its title and message.
public static class AndroidMessage
{
    public static void Create(string title, string message) => Console.WriteLine(title + ": " + message);
}
