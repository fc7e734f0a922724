/*
 * Keeps the player's isShipNear flag true while a Player-tagged collider is inside this trigger.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
    public PlayerController pc;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if (coll2d.tag == "Player")
        {
            pc.isShipNear = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll2d)
    {
        if (coll2d.tag == "Player")
        {
            pc.isShipNear = false;
        }
    }
}
