using UnityEngine;

public class AutodestructDelay : MonoBehaviour
{
    
    public float delayTime;
    // Use this for initialization
    void Start()
    {
        // Destruction is scheduled once at Start, delayTime seconds later.
        Destroy(gameObject, delayTime);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
