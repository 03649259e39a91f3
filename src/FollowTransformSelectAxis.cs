/*
 * Makes this object follow a target's position on a chosen set of world axes, plus an offset, and
 * ease toward the target's rotation. Each rotation axis is clamped to min/max limits. The target
 * comes from the inspector, a tag lookup, or SetTarget, and is searched for by tag every frame
 * while it is missing.
 */
using UnityEngine;

public class FollowTransformSelectAxis : MonoBehaviour
{
    public Transform targetTransform;
    public bool applyOffset;
    public Vector3 offset = Vector3.zero;
    public float rotationDamping;
    public string targetTag;

    public float xRot;
    public float yRot;
    public float zRot;

    /// <summary>
    /// Limits are in degrees; ClampRotation produces angles between -180 and 180.
    /// </summary>
    public float xMaxRot;
    public float xMinRot;
    public float yMaxRot;
    public float yMinRot;
    public float zMaxRot;
    public float zMinRot;

    /// <summary>
    /// Chooses which position components are copied from the target; the others keep this object's
    /// own values.
    /// </summary>
    public enum FollowAxis
    {
        axisX,
        axisY,
        axisZ,
        axisXY,
        axisYZ,
        axisXZ,
        axisXYZ
    }
    public FollowAxis myAxis;

    void Start()
    {
        if (!targetTransform)
        {
            // If no object carries targetTag, the target stays null and LateUpdate retries.
            targetTransform = GameObject.FindWithTag(targetTag)?.transform;
        }
        if (applyOffset && targetTransform)
        {
            // The offset is captured only here, and only when a target exists at Start. A target
            // found later uses whatever offset the inspector holds.
            offset = transform.position - targetTransform.position;

        }
    }
    void LateUpdate()
    {
        if (targetTransform)
        {
            // Example for axisXZ: a target at (10,2,5), an offset of (0,3,-4) and this object's
            // own y of 1 give (10,1,1).
            switch (myAxis)
            {
                case FollowAxis.axisX:
                    transform.position = new Vector3(targetTransform.position.x + offset.x, transform.position.y, transform.position.z);
                    break;
                case FollowAxis.axisY:
                    transform.position = new Vector3(transform.position.x, targetTransform.position.y + offset.y, transform.position.z);
                    break;
                case FollowAxis.axisZ:
                    transform.position = new Vector3(transform.position.x, transform.position.y, targetTransform.position.z + offset.z);
                    break;
                case FollowAxis.axisXY:
                    transform.position = new Vector3(targetTransform.position.x + offset.x, targetTransform.position.y + offset.y, transform.position.z);
                    break;
                case FollowAxis.axisYZ:
                    transform.position = new Vector3(transform.position.x, targetTransform.position.y + offset.y, targetTransform.position.z + offset.z);
                    break;
                case FollowAxis.axisXZ:
                    transform.position = new Vector3(targetTransform.position.x + offset.x, transform.position.y, targetTransform.position.z + offset.z);
                    break;
                case FollowAxis.axisXYZ:
                    transform.position = new Vector3(targetTransform.position.x + offset.x, targetTransform.position.y + offset.y, targetTransform.position.z + offset.z);
                    break;

            }
            // Each frame moves Time.deltaTime*rotationDamping of the way to the clamped target
            // rotation. With a damping of 5 at 60 fps, that is about 8% of the remaining gap.
            Quaternion wantedRotation = Quaternion.Euler(targetTransform.eulerAngles.x, targetTransform.eulerAngles.y, targetTransform.eulerAngles.z);
            wantedRotation = ClampRotation(wantedRotation);
            transform.rotation = Quaternion.Lerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }

        else
        {
            // While there is no target, position and rotation stay untouched and the tag lookup
            // runs every frame.
            targetTransform = GameObject.FindWithTag(targetTag)?.transform;
        }

    }
    /// <summary>
    /// Dividing by w turns each x, y and z component into the tangent of half its angle, so 2*atan
    /// recovers a per-axis angle in degrees. That angle is clamped and turned back with tan.
    /// Example: 90° about Y gives (0,0.707,0,0.707), then y=1 and angleY=90. With yMaxRot 60 it
    /// becomes y=tan(30°)=0.577. The result is not unit length; Quaternion.Lerp normalizes it.
    /// </summary>
    Quaternion ClampRotation(Quaternion q)
    {
        q.x /= q.w;
        q.y /= q.w;
        q.z /= q.w;
        q.w = 1.0f;
        float angleX = 2.0f * Mathf.Rad2Deg * Mathf.Atan(q.x);

        float angleY = 2.0f * Mathf.Rad2Deg * Mathf.Atan(q.y);
        float angleZ = 2.0f * Mathf.Rad2Deg * Mathf.Atan(q.z);

        angleX = Mathf.Clamp(angleX, xMinRot, xMaxRot);
        angleY = Mathf.Clamp(angleY, yMinRot, yMaxRot);
        angleZ = Mathf.Clamp(angleZ, zMinRot, zMaxRot);

        q.x = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleX);
        q.y = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleY);
        q.z = Mathf.Tan(0.5f * Mathf.Deg2Rad * angleZ);
        return q;
    }
    /// <summary>
    /// A plain clamp of one angle to the range [min, max].
    /// </summary>
    float ClampAngle(float angle, float min, float max)
    {
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// Replaces the target without recomputing offset.
    /// </summary>
    public void SetTarget(Transform newTarget)
    {
        targetTransform = newTarget;
    }
}
