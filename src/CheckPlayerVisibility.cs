/*
 * Checks once per second whether this object has a clear line of sight to a target, and stores the
 * answer in seePlayer for other scripts to read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;
public class CheckPlayerVisibility : MonoBehaviour
{
    public string playerTag;
    public Transform target;
    public bool seePlayer;

    public LayerMask myLayerMask;
    private AudioSource objAudioSource;
    RaycastHit hit;

    public float Reach = 150.0f;

    void Start()
    {
        // Inverting the mask means the layers picked in the inspector are the ones the raycast
        // ignores.
        myLayerMask = ~myLayerMask;

        if (!target)
        {
            // If no target was assigned, it falls back to the object tagged "LookAtPlayer".
            target = GameObject.FindWithTag("LookAtPlayer").transform;
        }
        // Runs in the LateUpdate segment and stops when this gameObject is destroyed.
        Timing.RunCoroutine(_RaycastCheck().CancelWith(gameObject), Segment.LateUpdate);
    }

    IEnumerator<float> _RaycastCheck()
    {
        while (true)
        {

            // Turning toward the target first makes the forward axis the ray direction.
            transform.LookAt(target);
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            // The result is true only when the first thing hit within Reach carries playerTag; any
            // object in between blocks the view.
            if (Physics.Raycast(transform.position, fwd, out hit, Reach, myLayerMask) && hit.transform.gameObject.tag == playerTag)
            {
                seePlayer = true;
            }
            else
            {
                seePlayer = false;
            }
            // Between checks seePlayer can be up to a second out of date.
            yield return Timing.WaitForSeconds(1f);
        }
    }

}
