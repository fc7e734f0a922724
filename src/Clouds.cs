/*
 * Slides the object along its own right axis at speed units per second and jumps it back to startX
 * once x passes endX.
 */
using UnityEngine;

public class Clouds : MonoBehaviour 
{
    public float startX;
    public float endX;
    public float speed = 1f;

    void Update () 
    {
        transform.position += transform.right * Time.deltaTime * speed;

        if(transform.position.x > endX)
        {
            transform.position = new Vector3(startX, transform.position.y, transform.position.z);
        }
    }
}
