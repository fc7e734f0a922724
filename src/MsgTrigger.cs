/*
 * Queues msg on MsgController when the player enters, then blocks repeats until time seconds have
 * passed. t starts at time, so the first entry fires at once.
 */
using UnityEngine;

public class MsgTrigger : MonoBehaviour 
{
    public string msg;
    public float time;
    private float t;

    void Start()
    {
        t = time;
    }

    void Update()
    {
        if(t < time)
        {
            t += Time.deltaTime;
        }
    }

	void OnTriggerEnter2D(Collider2D coll2d)
    {
        if(coll2d.tag == "Player")
        {
            if (t >= time)
            {
                t = 0;
                MsgController.Instance.msgs.Add(msg);
            }
        }
    }
}
