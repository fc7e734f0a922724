/*
 * Each Move, called by RaftTrigger, flips dir before a three-second trip at 3 units per second, so
 * trips of about 9 units go left first and then alternate. During a trip the player's collider is
 * off, and the player is pinned 2.5 units above the raft with zero velocity.
 */
using UnityEngine;

public class Raft : MonoBehaviour
{
    float t;
    public bool isMove;
    public Transform player;
    private Rigidbody2D rb2d;
    float dir = 1;
    public void Move()
    {
        isMove = true;
        dir *= -1;
        t = 0;
        player.GetComponent<Collider2D>().enabled = false;
        rb2d = player.GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            if (t < 3)
            {
                t += Time.fixedDeltaTime;
                transform.position += Vector3.right * dir * Time.fixedDeltaTime * 3;
                player.position = transform.position + (Vector3.up * 2.5f);
                rb2d.velocity = Vector2.zero;
                if (t >= 3)
                {
                    isMove = false;
                    player.GetComponent<Collider2D>().enabled = true;
                }
            }
        }
    }
}
