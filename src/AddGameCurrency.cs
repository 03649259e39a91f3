/*
 * Shows a short-lived coin-change label that fades out. The Text and its colour are kept in static
 * fields, so any code can call AddVisibleCurrency without holding a reference. That only works
 * after Start has run on one instance.
 */
using UnityEngine;
using UnityEngine.UI;
public class AddGameCurrency : MonoBehaviour
{
    public static Text objTextMesh;
    public static Color color;
    public float fadeSpeed = 2f;
    // Use this for initialization
    void Start()
    {
        objTextMesh = this.gameObject.GetComponent<Text>();
        color = objTextMesh.color;
        color.a = 0;
        objTextMesh.color = color;
    }

    // Update is called once per frame
    void Update()
    {
        if (objTextMesh.color.a > 0.01f)
        {
            // Alpha drops by fadeSpeed per second; with the default 2, a fully opaque label is
            // gone in about half a second.
            color.a -= fadeSpeed * Time.deltaTime;
            objTextMesh.color = color;

        }
        else
        {
            color.a = 0;
            objTextMesh.color = color;
        }
    }
    /// <summary>
    /// Negative amounts already get their minus sign from ToString, so only zero and positive ones
    /// get a "+": 5 shows "+5", -3 shows "-3", 0 shows "+0". Alpha is reset to 1 so Update restarts
    /// the fade.
    /// </summary>
    public static void AddVisibleCurrency(int addedCoins)
    {
        if (addedCoins >= 0)
        {
            objTextMesh.text = "+";
        }
        else
        {
            objTextMesh.text = "";
        }
        objTextMesh.text = objTextMesh.text + addedCoins.ToString();
        color.a = 1f;
        objTextMesh.color = color;
    }




}
