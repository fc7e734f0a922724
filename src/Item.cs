/*
 * Passes itemType to the touching player's Inventory and destroys itself. Start records whether a
 * Rigidbody2D exists, and that choice decides the path: objects with one collect through
 * collisions, objects without one through trigger entry.
 */
using UnityEngine;

public class Item : MonoBehaviour 
{
    public ItemType itemType;
    private bool isRB;

    void Start()
    {
        if(GetComponent<Rigidbody2D>() != null)
            isRB = true;
    }

	void OnTriggerEnter2D(Collider2D coll2d)
    {
        if(!isRB)
        {
            if (coll2d.tag == "Player")
            {
                coll2d.gameObject.GetComponent<Inventory>().CollecttItem(itemType);
                Destroy(gameObject);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D coll2d)
    {
        if (isRB)
        {
            if (coll2d.collider.tag == "Player")
            {
                coll2d.collider.gameObject.GetComponent<Inventory>().CollecttItem(itemType);
                Destroy(gameObject);
            }
        }
    }
}
