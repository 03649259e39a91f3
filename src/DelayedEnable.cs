/*
 * Turns on activateObjs delayedTime seconds after this component starts.
 */
using UnityEngine;

public class DelayedEnable : MonoBehaviour {

    public GameObject activateObjs;
    public float delayedTime;
	// Use this for initialization
	void Start () {
        Invoke("DelayedEnableObj", delayedTime);
	}
	


    void DelayedEnableObj()
    {
        activateObjs.SetActive(true);
    }

}
