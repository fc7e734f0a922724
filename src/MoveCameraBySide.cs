/*
 * Each time the player enters, adds offset to the object named "Camera", so entering again shifts
 * it again.
 */
using UnityEngine;

public class MoveCameraBySide : MonoBehaviour 
{
    public Vector3 offset;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            GameObject.Find("Camera").transform.position += offset;
        }
    }
}
