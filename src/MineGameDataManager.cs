/*
 * Stores purchase unlocks and currency in PlayerPrefs and saves them at once. After each unlock it
 * asks a tagged scene object to refresh its purchase checks.
 */
using UnityEngine;

public class MineGameDataManager
{

    public static void AddCurrency(int amount)
    {

        // upadete in script
        CurrencyManager.gameCurrency += amount;
        // save in game data
        PlayerPrefs.SetInt("TotalCurrency", CurrencyManager.gameCurrency);
        AddGameCurrency.AddVisibleCurrency(amount);
        PlayerPrefs.Save();
    }

    public static void EnablePlayOffline()
    {

        // The flag is written only once; later calls still save and send the refresh message.
        if (PlayerPrefs.GetInt("PlayOffline", 0)==0)
        {
            //save
            PlayerPrefs.SetInt("PlayOffline", 1);
            GameData.playOffline = 1;
        }

        PlayerPrefs.Save();
        // Needs an object tagged CheckPurchasedManager in the scene, or the find returns null and
        // this line throws.
        GameObject.FindGameObjectWithTag("CheckPurchasedManager").SendMessage("StartCheckingPurchased");

    }

    public static void EnableRemovedAds()
    {

        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            //save

            PlayerPrefs.SetInt("RemoveAds", 1);

        }

        PlayerPrefs.Save();
        GameObject.FindGameObjectWithTag("CheckPurchasedManager").SendMessage("StartCheckingPurchased");



    }

    public static bool IsRemovedAdsPurchased { 
        get {

            // Any stored value other than 1 counts as not purchased.
            if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
            {
                return true;
            }

            return false;
        }
    }



}
