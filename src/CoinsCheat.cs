using UnityEngine;

public class CoinsCheat : MonoBehaviour
{
    public int coinsToAdd;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
