/*
 * When deleteAllPreferences is ticked, wipes every stored PlayerPrefs key on Start and logs that
 * it did.
 */
using UnityEngine;

public class PreferencesDevelopment : MonoBehaviour
{
    public bool deleteAllPreferences;
    void Start()
    {
        if (deleteAllPreferences)
        {
            PlayerPrefs.DeleteAll();
            Debug.Log("Deleted all preferecens");
        }
    }
}
