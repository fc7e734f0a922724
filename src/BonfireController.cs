/*
 * Runs a two-stage cooking spot. Entering the trigger calls Check, which shows the button for the
 * next stage or a requirement message, and buttons call CreateCampfire, CreateKotel and Eat in
 * that order. isCampfire and isKotel hold the current stage, and leaving the trigger hides all
 * three buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonfireController : MonoBehaviour
{
    public Inventory inv;
    public bool isCampfire;
    public bool isKotel;
    public GameObject btnCreateCampfire;
    public GameObject btnCreateKotel;
    public GameObject btnEat;
    public GameObject goNoCampfire;
    public GameObject goCampfire;
    public GameObject goNoKotel;
    public GameObject goKotel;
    public GameObject msgRecCampfire;
    public GameObject msgRecKotel;
    public PlayerController pc;

    void OnTriggerEnter2D(Collider2D coll2d)
    {
        if (coll2d.tag == "Player")
        {
            Check();
        }
    }

    /// <summary>
    /// Each stage is tested on its own. For example, with wood 3 and coal 1 the coal test fails, so
    /// only msgRecCampfire shows.
    /// </summary>
    void Check()
    {
        if (!isCampfire)
        {
            if (inv.wood >= 2 && inv.coal >= 2)
            {
                btnCreateCampfire.SetActive(true);
                msgRecCampfire.SetActive(false);
            }
            else
            {
                msgRecCampfire.SetActive(true);
            }
        }
        if (isCampfire && !isKotel)
        {
            if (inv.kotel)
            {
                btnCreateKotel.SetActive(true);
                msgRecKotel.SetActive(false);
            }
            else
            {
                msgRecKotel.SetActive(true);
            }
        }
        if (isKotel)
        {
            btnEat.SetActive(true);
        }
    }

    /// <summary>
    /// Spends the materials with no check of its own; only Check shows this button.
    /// </summary>
    public void CreateCampfire()
    {
        inv.wood -= 2;
        inv.coal -= 2;
        btnCreateCampfire.SetActive(false);
        goNoCampfire.SetActive(false);
        goCampfire.SetActive(true);
        // The empty kotel spot appears only once a campfire exists.
        goNoKotel.SetActive(true);
        isCampfire = true;
    }

    public void CreateKotel()
    {
        inv.kotel = false;
        btnCreateKotel.SetActive(false);
        goNoKotel.SetActive(false);
        goKotel.SetActive(true);
        isKotel = true;
        btnEat.SetActive(true);
    }

    /// <summary>
    /// Eat hides its own button, and re-entering the trigger shows it again because isKotel stays
    /// true.
    /// </summary>
    public void Eat()
    {
        pc.Damage(-0.25f);
        pc.Eating(0.50f);
        btnEat.SetActive(false);
    }

    void OnTriggerExit2D(Collider2D coll2d)
    {
        if (coll2d.tag == "Player")
        {
            btnCreateCampfire.SetActive(false);
            btnCreateKotel.SetActive(false);
            btnEat.SetActive(false); 
        }
    }
}
