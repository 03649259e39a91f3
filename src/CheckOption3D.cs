/*
 * Reads an integer option from PlayerPrefs and shows only the object at that index, hiding the
 * rest. It runs again whenever a "CheckPlayerOptions" notification is posted.
 */
using UnityEngine;

public class CheckOption3D : MonoBehaviour
{
    public GameObject[] optionsOBJ;
    public string preferenceID;
    public int defaultValue;
    public int optionIndex;

    void Awake()
    {
        // Registers before applying, so later changes are picked up, and the current value is
        // shown right away.
        NotificationCenter.DefaultCenter.AddObserver(this, "CheckPlayerOptions");
        CheckPlayerOptions();
    }
    public void CheckPlayerOptions()
    {
        optionIndex = PlayerPrefs.GetInt(preferenceID, defaultValue);
        for (int i = 0; i < optionsOBJ.Length; i++)
        {

            // If the stored index falls outside the array, every object ends up hidden.
            if (i == optionIndex)
            {
                optionsOBJ[i].SetActive(true);

            }
            else
            {
                optionsOBJ[i].SetActive(false);
            }
        }
    }
}
