using UnityEngine;

public class CoinsCheat : MonoBehaviour
{
    public int coinsToAdd;
    // Use this for initialization
    void Start()
    {
        CurrencyManager.gameCurrency += coinsToAdd;
        CurrencyManager.UpdateCurrency();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
