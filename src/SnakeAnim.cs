/*
 * Moves an enemy along x toward the player and animates it. Update advances sprite frames every
 * 0.25 s. On each frame change it aims dir at the player, or sets it to 0 beyond 10 units, and
 * plays snd when the player first comes within range. FixedUpdate applies dir times an oscillating
 * speed. Contact with the Player deals damage and starts a red flash that cannot overlap itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnakeAnim : MonoBehaviour
{
    SpriteRenderer sr;

    public List<Sprite> anim;
    int animId;
    float animTimer;
    Transform player;

    private float animDelay = 0.25f;
    float phase;
    float speed;
    float dir = 1;

    Rigidbody2D rb2d;
    public AudioSource snd;

    bool canSh = true;

    bool isFinded;

    void Start()
    {
        phase = UnityEngine.Random.Range(0f, 5f);
        player = GameObject.Find("player").transform;
        sr = GetComponent<SpriteRenderer>();
        rb2d = GetComponent<Rigidbody2D>();
        snd = GetComponent<AudioSource>();
    }

    void Update()
    {
        phase += Time.deltaTime;
        animTimer += Time.deltaTime;
        if (animTimer > animDelay)
        {
            animTimer = 0;
            animId++;
            if (animId >= anim.Count)
            {
                animId = 0;
            }

            sr.sprite = anim[animId];

            // Facing uses dir from the previous frame change, since dir is recomputed just below.
            if (dir < 0)
            {
                sr.flipX = true;
            }
            else
            {
                sr.flipX = false;
            }

            dir = Mathf.Sign(player.position.x - transform.position.x);
            if (Mathf.Abs(player.position.x - transform.position.x) > 10)
            {
                dir = 0;
                isFinded = false;
            }
            else if (!isFinded)
            {
                isFinded = true;
                snd.Play();
            }
        }

        // The sine keeps speed between 0.75 and 3.75 units per second, and the random start phase
        // keeps instances out of step.
        speed = (1.5f + Mathf.Sin(phase / 2)) * 1.5f;
    }

    void FixedUpdate()
    {
        rb2d.position += Vector2.right * dir * speed * Time.fixedDeltaTime;
    }

    void OnCollisionEnter2D(Collision2D coll2d)
    {
        if (coll2d.collider != null)
        {
            if (coll2d.collider.tag == "Player")
            {
                // Applied once per new contact: 0.05 of the 0 to 1 health.
                coll2d.collider.gameObject.GetComponent<PlayerController>().Damage(0.05f);
                if (canSh)
                {
                    Snd.Instance.playerHit.Play();
                    StartCoroutine(Shh());
                }
            }
        }
    }

    IEnumerator Shh()
    {
        canSh = false;
        Image img = GameObject.Find("snakeFader").GetComponent<Image>();
        img.color = new Color(1, 0, 0, 0.75f);

        // Alpha falls from 0.75 at 7 per second, taking about 0.11 s.
        for (float t = 0.75f; t > 0; t -= Time.deltaTime * 7)
        {
            img.color = new Color(1, 0, 0, t);
            yield return null;
        }

        img.color = new Color(1, 0, 0, 0);
        canSh = true;
    }
}
