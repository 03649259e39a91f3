/*
 * Replays this object's Animation component once per second, starting immediately.
 */
using UnityEngine;

public class GameBeatScript : MonoBehaviour
{
    public Animation beatAnim;
    void Start()
    {
        InvokeRepeating("HeartBeat", 0, 1f);
    }

    void HeartBeat()
    {
        GetComponent<Animation>().Play();
    }
}
