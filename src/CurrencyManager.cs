/*
 * Keeps the coin total in a static field. It is loaded from the "TotalCurrency" PlayerPref,
 * defaulting to 1000, on Awake and on each enable, and written back by UpdateCurrency.
 */
using UnityEngine;

public class CurrencyManager : MonoBehaviour
{
    public static int gameCurrency;
    // Use this for initialization
    void Awake()
    {
        gameCurrency = PlayerPrefs.GetInt("TotalCurrency", 1000);
    }
    void OnEnable()
    {
        gameCurrency = PlayerPrefs.GetInt("TotalCurrency", 1000);
    }
    /// <summary>
    /// Callers change gameCurrency first and then call this; unsaved changes are overwritten by the
    /// stored value on the next enable.
    /// </summary>
    public static void UpdateCurrency()
    {
        PlayerPrefs.SetInt("TotalCurrency", gameCurrency);
        PlayerPrefs.Save();
    }
}
