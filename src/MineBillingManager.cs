/*
 * Wraps Android in-app billing for two products and turns purchases into saved game unlocks. init
 * registers the SKUs, subscribes the handlers and connects. When setup succeeds it requests
 * product details, and when that succeeds it reads the inventory, applies owned unlocks and marks
 * the store as initialised. A purchase result applies the unlock and shows a localised message.
 * All state is static, so one setup serves the whole game.
 */
using UnityEngine;

public class MineBillingManager : MonoBehaviour
{


    public const string play_offline = "play_offline";
    public const string remove_ads="remove_ads";
  
    public const string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY"; 
    /// <summary>
    /// Set at the end of init, so repeated calls return early and the handlers are not subscribed
    /// twice.
    /// </summary>
    static bool ListnersAdded = false;

    /// <summary>
    /// Becomes true only after both billing setup and product retrieval succeed.
    /// </summary>
    static bool _isInited = false;



    public static void init() {
        if(ListnersAdded) {
            return;
        }

       

        AndroidInAppPurchaseManager.Client.AddProduct(play_offline);
        AndroidInAppPurchaseManager.Client.AddProduct(remove_ads);

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        AndroidInAppPurchaseManager.Client.Connect ();


        AndroidInAppPurchaseManager.Instance.LoadStore (base64EncodedPublicKey);


      

        ListnersAdded = true;
    }
	
    /// <summary>
    /// The outcome arrives later through OnProductPurchased, not as a return value.
    /// </summary>
    public static void purchase(string SKU) {
        AndroidInAppPurchaseManager.Client.Purchase (SKU);
    }

    public static void consume(string SKU) {
        AndroidInAppPurchaseManager.Client.Consume (SKU);
    }
    
    public static bool isInited {
        get {
            return _isInited;
        }
    }

   

    static void OnProcessingPurchasedProduct (GooglePurchaseTemplate purchase){

        // The case labels repeat the SKU strings by hand, so renaming a constant needs a matching
        // change here.
        switch (purchase.SKU) {
		case "play_offline":	MineGameDataManager.EnablePlayOffline();
		break;

        case "remove_ads":MineGameDataManager.EnableRemovedAds();
            break;
		}


	}

	static void OnProcessingConsumeProduct (GooglePurchaseTemplate purchase){


	}
	


	//Listeners

	static void OnProductPurchased(BillingResult result)  {

		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
            // Language 0 picks English and 1 picks Italian; any other stored value shows no
            // message.
            if (PlayerPrefs.GetInt("Language", 0) == 0)
            {
                AndroidMessage.Create("Package Purchased", "Package successfully purchased, thanks for the support");
            }
            else if (PlayerPrefs.GetInt("Language", 0) == 1)
            {
                AndroidMessage.Create("Pacchetto Acquistato", "Pacchetto acquistato con successo, grazie per il supporto");
            }


        }
        else if (result.response == 7)
        {
            // Response code 7 shows an already-purchased message but does not reapply the unlock
            // here.
            if (PlayerPrefs.GetInt("Language", 0) == 0)
            {
                AndroidMessage.Create("Package Purchased", "Package already purchased, thanks for the support");
            }
            else if (PlayerPrefs.GetInt("Language", 0) == 1)
            {
                AndroidMessage.Create("Pacchetto Acquistato", "Pacchetto gia acquistato, grazie per il supporto");
            }

            }

	}


	static void OnProductConsumed(BillingResult result)  {
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		}
	}

	static void OnBillingConnected(BillingResult result)  {
		// Unsubscribes itself first, so a later setup event cannot start a second product request.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

		if(result.isSuccess) {
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();

		}
	}

	static void OnRetrieveProductsFinised(BillingResult result){
		// The same one-shot unsubscribe; on failure, _isInited stays false.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

		if(result.isSuccess) {
			UpdateStoreData();
			_isInited = true;
		}
	}

    static void UpdateStoreData()
    {
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(play_offline))
        {
            MineGameDataManager.EnablePlayOffline();
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(remove_ads))
        {
            MineGameDataManager.EnableRemovedAds();
        }


    }

    /// <summary>
    /// Repeats the checks in UpdateStoreData for outside callers and re-applies any owned unlock.
    /// </summary>
    public static void CheckPurchasedItems()
    {
        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(play_offline))
        {
            MineGameDataManager.EnablePlayOffline();
        }

        if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(remove_ads))
        {
            MineGameDataManager.EnableRemovedAds();
        }
    }
}
