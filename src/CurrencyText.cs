/*
 * Shows "$" plus the current coin total on this object's Text, refreshing every two seconds for as
 * long as the object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MovementEffects;

public class CurrencyText : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Timing.RunCoroutine(_CheckPlayerCoins().CancelWith(gameObject));
    }

    IEnumerator<float> _CheckPlayerCoins()
    {
       
            // The text is only assigned when it differs from the current value.
            if (gameObject.GetComponent<UnityEngine.UI.Text>().text != "$" + CurrencyManager.gameCurrency.ToString())
            {
                gameObject.GetComponent<UnityEngine.UI.Text>().text = "$" + CurrencyManager.gameCurrency.ToString();
            }
            yield return Timing.WaitForSeconds(2f);
            // Rather than looping, each run waits two seconds and then starts a fresh copy of
            // itself, which is also cancelled with the gameObject.
            Timing.RunCoroutine(_CheckPlayerCoins().CancelWith(gameObject));

    }
}
