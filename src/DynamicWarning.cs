/*
 * Animates this object's uniform scale between almost zero and about one. ShowHide sets the target
 * state and Update moves the scale toward it by smoothScale per second.
 */
using UnityEngine;

public class DynamicWarning : MonoBehaviour {


    public float currentObjScale;
    public bool active;
    public float smoothScale = 3f;
    // Use this for initialization
    void Start () {

        // The starting scale is read from the x axis only and then applied to all three axes.
        currentObjScale = this.transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {

        if (!active)
        {
            
            // The current scale is applied first and then reduced. With smoothScale 3 at 60 fps,
            // each frame takes off about 0.05.
            if (this.transform.localScale.x > 0.01)
            {
                 
                 this.transform.localScale = new Vector3(currentObjScale, currentObjScale,currentObjScale);
                  currentObjScale -= Time.deltaTime * smoothScale;

            }
            else
            {
               
                 // It snaps to 0.001 rather than zero, so the scale never reaches exactly zero.
                 currentObjScale = 0.001f;
                 this.transform.localScale = new Vector3(currentObjScale, currentObjScale,currentObjScale);
                
            }

        }
     else if (this.transform.localScale.x < 0.99)
        {

            // Growth stops once x reaches 0.99. Because the increment comes after the assignment,
            // the last applied value can pass that slightly.
            this.transform.localScale = new Vector3(currentObjScale, currentObjScale,currentObjScale);
            currentObjScale += Time.deltaTime * smoothScale;

        }
    }
    public void ShowHide(bool visible)
    {
        Debug.Log("sono stato chiamato");
        active = visible;
    }


}
