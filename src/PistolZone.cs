/*
 * Sets playerController.canUsePistol to true while the player is inside the trigger and to false
 * when the player leaves.
 */
using UnityEngine;

public class PistolZone : MonoBehaviour 
{
    public PlayerController playerController;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            playerController.canUsePistol = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            playerController.canUsePistol = false;
        }
    }
}
