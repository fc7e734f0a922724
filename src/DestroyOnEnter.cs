/*
 * Whenever the player enters the trigger, calls Destroy on every object in go.
 */
using UnityEngine;

public class DestroyOnEnter : MonoBehaviour 
{
    public GameObject[] go;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if (coll2d.tag == "Player")
        {
            for (int a = 0; a < go.Length; a++)
            {
                Destroy(go[a]);
            }
        }
    }
}
