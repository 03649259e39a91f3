/*
 * Keeps this object's own x and y and follows the target's z, using the z offset measured at
 * Start.
 */
using UnityEngine;

public class FollowTransformZOffsetMine : MonoBehaviour
{
    public Transform targetTransform;
    public Vector3 offset;

    void Start()
    {
        // targetTransform must be assigned before Start, since the offset is read from it here.
        offset = transform.position - targetTransform.position;
    }
    void LateUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, targetTransform.position.z + offset.z);
    }
    /// <summary>
    /// The new target keeps the offset measured from the first one.
    /// </summary>
    public void SetTarget(Transform newTarget)
    {
        targetTransform = newTarget;
    }
}
