/*
 * Moves the camera only vertically toward the target's y plus yOffset, easing with Lerp at
 * followSpeed, and only while the gap is larger than freezyDistance; x and z never change.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
    public Transform target;
    public float followSpeed;
    public float freezyDistance;
    public float yOffset;

    void Update()
    {
        if (Mathf.Abs(transform.position.y - target.position.y - yOffset) > freezyDistance)
        {
            transform.position = new Vector3
                (
                    transform.position.x,
                    Mathf.Lerp(transform.position.y, target.position.y + yOffset, Time.deltaTime * followSpeed),
                    transform.position.z
                );
        }
    }
}
