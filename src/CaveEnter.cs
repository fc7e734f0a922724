/*
 * Shows btnEnter while the player is inside the trigger. EnterTo moves the object named "player"
 * to moveToPoint and runs Wait, which shows waitPanel for 2.5 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CaveEnter : MonoBehaviour 
{
    public GameObject waitPanel;
    public GameObject btnEnter;
    public Transform moveToPoint;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            btnEnter.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            btnEnter.SetActive(false);
        }
    }

    public void EnterTo()
    {
        // The lookup is by name, so the player object must be named exactly "player".
        GameObject.Find("player").transform.position = moveToPoint.position;
        StartCoroutine(Wait());
    }

    public IEnumerator Wait()
    {
        waitPanel.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        waitPanel.SetActive(false);
    }
}
