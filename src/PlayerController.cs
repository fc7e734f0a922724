/*
 * Runs the player each physics step: UI buttons set held left, right and jump flags, and
 * MoveControl turns them into position, jump velocity, facing and walk frames. Hunger drains food,
 * and then health through Damage. The pick and pistol buttons check the Inventory. Lose and Win
 * both set isFinish, which halts FixedUpdate and both action buttons. Both also call ShowAd, whose
 * canShowAd flag lets only one ad coroutine wait at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayerController : MonoBehaviour
{
    public SpriteRenderer sr;
    /// <summary>
    /// Walk cycle frames. Index 0 is also the standing pose set when movement stops, so the list
    /// must not be empty.
    /// </summary>
    public List<Sprite> animWalk;
    private int animWalkId;
    /// <summary>
    /// Grows only while a direction is held, and resets when a frame advances or the player stops.
    /// </summary>
    private float animWalkTimer;

    private Rigidbody2D rb2d;

    public float playerHealth = 1;
    /// <summary>
    /// Ranges from 0 to 1: Eating caps it at 1 and FixedUpdate floors it at 0.
    /// </summary>
    public float playerFood = 1;

    public float playerMoveSpeed = 5;
    public float playerJumpForce = 1;

    bool btnLeft;
    bool btnRight;
    bool btnJump;

    /// <summary>
    /// JumpC clears this for 0.25 s after a jump, so a held jump button cannot fire again while the
    /// ground rays still hit.
    /// </summary>
    private bool canJump = true;

    private bool isOnGround;

    /// <summary>
    /// Direction for the current step, -1, 0 or 1. oldDir keeps the last non-zero value, so attacks
    /// aim where the player last faced.
    /// </summary>
    private float dir;
    private float oldDir = 1;

    public Inventory inventory;

    private bool isFinish;
    private bool canAttack = true;
    private bool canPickAnim = true;

    public bool canUsePistol;
    public bool isShipNear;

    private bool canShowAd = true;

    /// <summary>
    /// Only the win message, isFinish and the Win coroutine depend on canUsePistol here. A second
    /// call while it is still true starts Win again.
    /// </summary>
    public void UsePistol()
    {
        if (canUsePistol)
        {
            switch (Snd.Instance.lang)
            {
                case SystemLanguage.Russian:
                    MsgController.Instance.msgs.Add("Вас заметили!");
                    break;
                default:
                    MsgController.Instance.msgs.Add("You win!");
                    break;
            }

            isFinish = true;
            StartCoroutine(Win());
        }
    }

    public Image winFader;
    public GameObject winPanel1;
    public GameObject winPanel2;
    public GameObject winPanel3;
    public GameObject winMan1;
    public GameObject winMan2;
    public GameObject winMan3;
    /// <summary>
    /// Runs in scaled time: a 2 s wait, then a 2 s fade to black. Panels and figures appear between
    /// about 4.5 s and 7 s, the ad is requested near 9 s, and winPanel3 shows near 11 s.
    /// </summary>
    IEnumerator Win()
    {
        yield return new WaitForSeconds(2f);
        winFader.gameObject.SetActive(true);
        // Alpha rises by deltaTime / 2 each frame, so the fade takes about 2 s; at 60 fps each
        // frame adds about 0.008.
        for (float t = 0; t <= 1; t += Time.deltaTime / 2)
        {
            winFader.color = new Color(0, 0, 0, t);
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        winPanel1.SetActive(true);
        yield return new WaitForSeconds(1f);
        winPanel2.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.25f);
        winMan1.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        winMan2.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        winMan3.SetActive(true);
        yield return new WaitForSeconds(2f);

        ShowAd();
        yield return new WaitForSeconds(2f);
        winPanel3.SetActive(true);

    }

    public Image barHP;
    public Image barFood;
    public GameObject losePanel;

    bool isLose;
    public GameObject pickAnimPoint;
    private void Start()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }

        rb2d = GetComponent<Rigidbody2D>();

        switch (Snd.Instance.lang)
        {
            case SystemLanguage.Russian:
                MsgController.Instance.msgs.Add("Ох.. Я на острове!? О нет, я разбился на самолете...");
                MsgController.Instance.msgs.Add("Где же он? Там все необходимое чтобы меня нашли! =(");
                break;
            default:
                MsgController.Instance.msgs.Add("Ohh.. Where I am? My air plane is crashed...");
                MsgController.Instance.msgs.Add("It on other island. I must go to airplane crash zone.");
                break;
        }
            
    }

    void FixedUpdate()
    {
        if (!isFinish)
        {
            CheckOnGround();
            MoveControl();

            // Hunger: food falls by 1/120 per second, so a full bar lasts 120 s. Once food is
            // empty, health drains at the same rate, another 120 s from full.
            if (playerFood > 0)
            {
                playerFood -= Time.fixedDeltaTime / 120;

                // Int Range excludes its maximum, so this is a 1-in-20 chance; at the default 50
                // steps per second the bar refreshes about 2.5 times a second.
                if (UnityEngine.Random.Range(0, 20) == 1)
                {
                    barFood.fillAmount = playerFood;
                }

                // Clamps to exactly 0 and refreshes the bar at once, so it reads empty even if the
                // random refresh was skipped.
                if (playerFood <= 0)
                {
                    playerFood = 0;
                    barFood.fillAmount = playerFood;
                }
            }
            else
            {
                Damage(Time.fixedDeltaTime / 120);
            }
        }
    }

    public void Eating(float eats)
    {
        playerFood += eats;
        if (playerFood > 1)
        {
            playerFood = 1;
        }
    }

    /// <summary>
    /// A negative dmg heals, capped at 1. Lose runs only when the result drops below zero, so a hit
    /// landing on exactly 0 leaves health at 0 until the next damage.
    /// </summary>
    public void Damage(float dmg)
    {
        playerHealth -= dmg;

        if (playerHealth > 1)
        {
            playerHealth = 1;
        }

        if (playerHealth < 0)
        {
            playerHealth = 0;

            Lose();
        }

        barHP.fillAmount = playerHealth;
    }

    void Lose()
    {
        losePanel.SetActive(true);
        // Damage can still reach Lose after the player is finished, for example from a snake
        // contact; this guard plays the sound only on the first call.
        if (!isLose) {
            Snd.Instance.playerLose.Play();
        }
        isLose = true;
        isFinish = true;
        ShowAd();
    }

    /// <summary>
    /// The player counts as grounded when a ray 2.25 units straight down from the body position
    /// hits any of the three layers in the masks below, checked in turn.
    /// </summary>
    private void CheckOnGround()
    {
        // 256 = 2^8

        // 512 = 2^9

        // 1024 = 2^10

        if (Physics2D.Raycast(rb2d.position, Vector2.down, 2.25f, 256))
        {
            isOnGround = true;
        }
        else
        {
            if (Physics2D.Raycast(rb2d.position, Vector2.down, 2.25f, 512))
            {
                isOnGround = true;
            }
            else
            {
                if (Physics2D.Raycast(rb2d.position, Vector2.down, 2.25f, 1024))
                {
                    isOnGround = true;
                }
                else
                {
                    isOnGround = false;
                }
            }
        }
    }

    public void AddHP(float force, ItemType iType)
    {
    }

    /// <summary>
    /// Holding both direction buttons cancels to 0. Only a non-zero axis sets dir and oldDir and
    /// advances the walk timer; MoveControl has already reset dir to 0.
    /// </summary>
    private void PCControler()
    {
        float xAxis = 0;
        if (btnRight)
            xAxis = 1;

        if (btnLeft)
            xAxis = -1;

        if (btnRight && btnLeft)
            xAxis = 0;

        if (xAxis > 0)
        {
            dir = 1;
            oldDir = 1;
            animWalkTimer += Time.fixedDeltaTime;
        }

        if (xAxis < 0)
        {
            dir = -1;
            oldDir = -1;
            animWalkTimer += Time.fixedDeltaTime;
        }
    }

    void MoveControl()
    {
        // This holds the previous dir so a change in facing can be detected.
        float prevDir = dir;
        dir = 0;

        PCControler();

        // Facing changes only when dir changes. Turning left flips the sprite and mirrors the pick
        // pivot's parent, while stopping shows frame 0 and keeps the last facing.
        if (prevDir != dir)
        {
            if (dir < 0)
            {
                sr.flipX = true;
                pickAnimPoint.transform.parent.localScale = new Vector3(-1, 1, 1);
            }

            if (dir > 0)
            {
                sr.flipX = false;
                pickAnimPoint.transform.parent.localScale = new Vector3(1, 1, 1);
            }

            if (dir == 0)
            {
                animWalkId = 0;
                animWalkTimer = 0;
                sr.sprite = animWalk[animWalkId];
            }
        }

        // This sets the position directly rather than the velocity. At speed 5 and a 0.02 s step
        // the player moves 0.1 units per step, and vertical motion stays with physics.
        rb2d.position += dir * new Vector2(playerMoveSpeed, 0) * Time.fixedDeltaTime;

        if (isOnGround)
            if (canJump)
                if (btnJump)
                {
                    rb2d.velocity = new Vector2(rb2d.velocity.x, playerJumpForce);
                    StartCoroutine(JumpC());
                }

        // Frame time shrinks with speed: at 5 it is 0.05 s, so with 0.02 s steps the timer passes
        // it after three steps.
        if (animWalkTimer > 0.25f / playerMoveSpeed)
        {
            animWalkTimer = 0;
            animWalkId++;

            if (animWalkId >= animWalk.Count)
            {
                animWalkId = 0;
            }

            sr.sprite = animWalk[animWalkId];
        }
    }

    IEnumerator JumpC()
    {
        canJump = false;
        yield return new WaitForSeconds(0.25f);
        canJump = true;
    }

    public void SetBtnLeft(bool isOn)
    {
        btnLeft = isOn;
    }

    public void SetBtnRight(bool isOn)
    {
        btnRight = isOn;
    }

    public void SetBtnJump(bool isOn)
    {
        btnJump = isOn;
    }

    /// <summary>
    /// With a pick, this starts a swing if none is running, then casts up to three 3-unit rays
    /// toward oldDir at vertical offsets -0.4, 0 and +0.4 against one layer. The first hit receives
    /// Damage and ends the loop, so one press damages at most one target.
    /// </summary>
    public void BtnAttack()
    {
        if (!isFinish)
        {
            if (inventory.pick)
            {
                if (canPickAnim)
                {
                    StartCoroutine(PickAnimC());
                }

                // The player's own collider is off during the casts, which start at its position,
                // and is turned back on after them.
                Collider2D col = GetComponent<Collider2D>();
                col.enabled = false;
                for (int k = -1; k < 2; k++)
                {
                    RaycastHit2D ray = Physics2D.Raycast(rb2d.position, (Vector2.right * oldDir) + (Vector2.up * 0.4f * k), 3f, 512);
                    Debug.DrawLine(rb2d.position, rb2d.position + ((Vector2.right * oldDir) + (Vector2.up * 0.4f * k)) * 3, Color.red, 0.5f);

                    if (ray.collider != null)
                    {
                        Debug.DrawLine(rb2d.position, ray.point, Color.green, 0.75f);
                        Debug.LogWarning(ray.collider.gameObject);
                        ray.collider.gameObject.SendMessage("Damage");
                        break;
                    }
                }
                col.enabled = true;
            }
        }
    }

    /// <summary>
    /// Shows the pick at -33 degrees and waits 0.05 s. It then turns to -133 at 1500 degrees per
    /// second (about 0.07 s), holds for 0.1 s and hides.
    /// </summary>
    IEnumerator PickAnimC()
    {
        canPickAnim = false;
        pickAnimPoint.SetActive(true);
        pickAnimPoint.transform.localRotation = Quaternion.Euler(0, 0, -33);

        yield return new WaitForSeconds(0.05f);

        for (float t = -33; t > -133; t -= Time.deltaTime * 1500)
        {
            pickAnimPoint.transform.localRotation = Quaternion.Euler(0, 0, t);
            yield return null;
        }

        pickAnimPoint.transform.localRotation = Quaternion.Euler(0, 0, -133);
        yield return new WaitForSeconds(0.1f);
        pickAnimPoint.SetActive(false);
        canPickAnim = true;
    }

    public void BtnPistol() {
        if (!isFinish)
        {
            if (inventory.pistol)
            {
                if (isShipNear && canUsePistol)
                {
                    UsePistol();
                }
                else
                {
                    switch (Snd.Instance.lang)
                    {
                        case SystemLanguage.Russian:
                            MsgController.Instance.msgs.Add("Я должен подойти к берегу, дождаться корабля и выстрелить, чтобы меня заметили!");
                            break;
                        case SystemLanguage.German:
                            MsgController.Instance.msgs.Add("Gehen Sie an die Küste und schießen von der Signalpistole");
                            break;
                        case SystemLanguage.Portuguese:
                            MsgController.Instance.msgs.Add("Ir para a praia e disparar a partir da pistola de sinal");
                            break;
                        case SystemLanguage.Chinese:
                            MsgController.Instance.msgs.Add("去到岸边，并从信号枪射击");
                            break;
                        case SystemLanguage.ChineseTraditional:
                            MsgController.Instance.msgs.Add("去到岸边，并从信号枪射击");
                            break;
                        case SystemLanguage.ChineseSimplified:
                            MsgController.Instance.msgs.Add("去到岸边，并从信号枪射击");
                            break;
                        case SystemLanguage.Japanese:
                            MsgController.Instance.msgs.Add("海岸に移動し、信号ピストルから撃ちます");
                            break;
                        default:
                            MsgController.Instance.msgs.Add("Go to the shore and shoot from the signal pistol");
                            break;
                    }
                    
                }
            }
        }
    }

    public void SceneReload()
    {
        SceneManager.LoadScene("game");
    }

    public void SceneMenu() {
        SceneManager.LoadScene("menu");

        ShowAd();
    }
    private void ShowAd()
    {
        if (canShowAd)
        {
            StartCoroutine(ShowAdC());
        }
    }

    /// <summary>
    /// Polls every 0.5 s until the video placement is ready, shows it, and re-enables ShowAd one
    /// frame later.
    /// </summary>
    IEnumerator ShowAdC()
    {
        canShowAd = false;
        while (!Advertisement.IsReady("video"))
        {
            yield return new WaitForSeconds(0.5f);
        }

        Advertisement.Show("video");
        yield return null;
        canShowAd = true;
    }
}
