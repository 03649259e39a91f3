/*
 * On start, switches on one randomly picked entry of objsToActivate; Random.Range with ints
 * excludes its upper bound.
 */
using UnityEngine;

public class ActivateRandomObject : MonoBehaviour
{
    public GameObject[] objsToActivate;
    // Use this for initialization
    void Start()
    {
        objsToActivate[Random.Range(0, objsToActivate.Length)].SetActive(true);
    }
}
