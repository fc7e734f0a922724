/*
 * Counts health down and, at zero, shows spriteDie, locks rotation upright, moves the object to
 * layer 10 and reveals prefab one unit above it.
 */
using UnityEngine;

public class ItemBox : MonoBehaviour 
{
    public Sprite spriteDie;
    public GameObject prefab;
    public int health = 3;

    void Damage()
    {
        // With health 3, the third call drops it to 0 and calls Die; later calls do nothing.
        if(health > 0)
        {
            health--;

            if(health < 1)
            {
                Die();
            }
        }
    }

    void Die()
    {
        GetComponent<SpriteRenderer>().sprite = spriteDie;
        GetComponent<Rigidbody2D>().freezeRotation = true;
        transform.rotation = Quaternion.Euler(0, 0, 0);
        gameObject.layer = 10;
        if(prefab != null)
        {
            prefab.transform.position = transform.position + Vector3.up * 1f;
            prefab.SetActive(true);
        }
    }
}
