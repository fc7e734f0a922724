/*
 * Starts the raft when a Player-tagged collider enters while the raft is idle, then turns this
 * trigger off for 7 s.
 */
using UnityEngine;

public class RaftTrigger : MonoBehaviour
{
    public Raft raft;
    /// <summary>
    /// Starting at 7 leaves the trigger armed from the start.
    /// </summary>
    float t = 7;
    private void FixedUpdate()
    {
        if (t < 7)
        {
            t += Time.fixedDeltaTime;
            if (t >= 7)
            {
                GetComponent<Collider2D>().enabled = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if (raft.isMove == false)
        {
            if (coll2d.tag == "Player")
            {
                raft.Move();
                GetComponent<Collider2D>().enabled = false;
                t = 0;
            }
        }
    }
}
