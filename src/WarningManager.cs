using UnityEngine;

public class WarningManager : MonoBehaviour
{
    public DynamicWarning[] warnings;

    public void SetOnWarning(string type)
    {
        // Shows the warning whose object is named after the type.
        for (int i = 0; i < warnings.Length; i++)
        {
            if (warnings[i].gameObject.name == type)
            {
                warnings[i].ShowHide(true);
            }
        }
    }
}
