/*
 * Holds the player's counts of banana, cocoa, wood and coal plus flags for single tools. Each
 * pickup becomes a sound, a state change, a message queued on MsgController and an icon refresh.
 * CollecttItem is the entry point and is called by Item on contact. BonfireController lowers wood
 * and coal and clears kotel directly on this object, and Update reruns UpdGUI every 40th frame so
 * those outside changes reach the icons. Icons are turned on only by pickup cases and turned off
 * only by UpdGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour 
{
    /// <summary>
    /// Each goes up by one per pickup; neither has an icon or text in UpdGUI.
    /// </summary>
    public int banana;
    public int cocoa;
    /// <summary>
    /// BonfireController.CreateCampfire takes two of each, and UpdGUI writes them to invWoodNum and
    /// invCoalNum.
    /// </summary>
    public int wood;
    public int coal;
    /// <summary>
    /// Single-item flags: a pickup sets each one true, and BonfireController.CreateKotel sets kotel
    /// back to false.
    /// </summary>
    public bool pick;
    public bool pistol;
    public bool kotel;
    public bool rope;

    /// <summary>
    /// btnPistol and btnPick are turned on by their pickups, and nothing in this class turns them
    /// off.
    /// </summary>
    public GameObject btnPistol;
    public GameObject btnPick;
    public PlayerController pc;
    /// <summary>
    /// Icon objects whose active state is the switch UpdGUI checks before it writes a count or
    /// hides them.
    /// </summary>
    public GameObject invWood;
    public GameObject invCoal;
    public GameObject invRope;
    public GameObject invKotelok;
    public Text invWoodNum;
    public Text invCoalNum;

	/// <summary>
	/// Every call plays the collect sound first, even for a type with no case, which then changes
	/// nothing else. Each case updates state, queues one message chosen by Snd.Instance.lang with
	/// English as the fallback, and ends with UpdGUI.
	/// </summary>
	public void CollecttItem(ItemType itemType)
    {
        Snd.Instance.playerCollect.Play();

        // Branches on the enum value passed in; Item destroys the sending object right after this
        // returns.
        switch (itemType)
        {
            case ItemType.BANANA:
                // Food calls pc.Damage with -0.25 and pc.Eating with 0.25, which is half of the
                // 0.50 that BonfireController.Eat passes to Eating.
                pc.Damage(-0.25f);
                pc.Eating(0.25f);
                banana++;
                // Snd.Instance.lang is read on every pickup. The three Chinese values are separate
                // labels, and any language without a case falls to the English default.
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        // Adding only queues the text. MsgController shows queued entries one at a
                        // time, oldest first, so quick pickups play in order.
                        MsgController.Instance.msgs.Add("Подобран банан");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Eine Banane nahm auf");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Uma banana pegou");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("香蕉拿起来");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("香蕉拿起来");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("香蕉拿起來");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("バナナを拾った");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("A banana picked up");
                        break;
                }
                // There is no banana icon, so this call only re-syncs the wood, coal, kotel and
                // rope icons.
                UpdGUI();
                break;
            // Cocoa mirrors the banana case, with its own counter and messages.
            case ItemType.COCOA:
                pc.Damage(-0.25f);
                pc.Eating(0.25f);
                cocoa++;
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобран кокос");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Eine Kokosnuss wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Um coco foi apanhado");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("椰子被拿起来了");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("椰子被拿起来了");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("椰子被拿起來了");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("ココナッツが拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("A coconut was picked up");
                        break;
                }
                UpdGUI();
                break;
            case ItemType.COAL:
                // Unlike food, coal has no effect on pc.
                coal++;
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобран кусок угля");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Eine Kohle wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Um carvão foi apanhado");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("煤被拿起来了");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("煤被拿起来了");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("煤被拿起来了");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("石炭が拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Coal was picked up");
                        break;
                }

                // The icon must be active before UpdGUI, which writes the count only for active
                // icons. The reverse order would show the icon with its old text until the next
                // 40-frame refresh.
                invCoal.SetActive(true);
                UpdGUI();
                break;
            case ItemType.WOOD:
                // Wood queues its message before counting, the reverse of coal, but both finish
                // before UpdGUI, so the result is the same.
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобрано бревно");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Holz wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Madeira foi apanhada");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("木被拿起来");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("木被拿起来");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("木被拿起来");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("木が拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Wood was picked up");
                        break;
                }

                wood++;
                // For the first log, wood goes from 0 to 1, the icon turns on and UpdGUI writes
                // "1".
                invWood.SetActive(true);
                UpdGUI();
                break;
            case ItemType.PISTOL:
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобран сигнальный пистолет");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Signalpistole wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("A pistola de sinal foi retirada");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("信号手枪被拿起来");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("信号手枪被拿起来");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("信号手枪被拿起来");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("信号ピストルが拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Signal pistol was picked up");
                        break;
                }

                // This is a flag, not a count, so a second pistol pickup changes only the message
                // and the sound.
                pistol = true;
                btnPistol.SetActive(true);
                UpdGUI();
                break;
            case ItemType.PICK:
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобрана кирка");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Pickaxe wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Pickaxe foi pego");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("捡拾镐");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("捡拾镐");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("捡拾镐");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("Pickaxeが拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Pickaxe was picked up");
                        break;
                }

                // pick has no icon in UpdGUI; btnPick is its only visible sign.
                pick = true;
                btnPick.SetActive(true);
                UpdGUI();
                break;
            case ItemType.KOTEL:
                // As in the other cases, only the message depends on language; the state change
                // below is the same for every language.
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобран железный котелок");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Schüssel wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Bowl foi pego");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("碗被拿起来");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("碗被拿起来");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("碗被拿起来");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("ボウルが拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Bowl was picked up");
                        break;
                }

                // Once CreateKotel sets kotel to false, the next UpdGUI pass, within 40 frames at
                // the latest, hides invKotelok.
                kotel = true;
                invKotelok.SetActive(true);
                UpdGUI();
                break;
            case ItemType.ROPE:
                switch (Snd.Instance.lang)
                {
                    case SystemLanguage.Russian:
                        MsgController.Instance.msgs.Add("Подобрана веревка");
                        break;
                    case SystemLanguage.German:
                        MsgController.Instance.msgs.Add("Seil wurde abgeholt");
                        break;
                    case SystemLanguage.Portuguese:
                        MsgController.Instance.msgs.Add("Corda foi pega");
                        break;
                    case SystemLanguage.ChineseSimplified:
                        MsgController.Instance.msgs.Add("绳索被拾起");
                        break;
                    case SystemLanguage.Chinese:
                        MsgController.Instance.msgs.Add("绳索被拾起");
                        break;
                    case SystemLanguage.ChineseTraditional:
                        MsgController.Instance.msgs.Add("绳索被拾起");
                        break;
                    case SystemLanguage.Japanese:
                        MsgController.Instance.msgs.Add("ロープが拾われた");
                        break;
                    default:
                        MsgController.Instance.msgs.Add("Rope was picked up");
                        break;
                }

                // invRope follows the rope flag, and nothing in this class clears it.
                rope = true;
                invRope.SetActive(true);
                UpdGUI();
                break;
        }
    }

    /// <summary>
    /// Time.frameCount % 40 == 0 is true on frames 0, 40, 80 and so on, so a change made elsewhere
    /// can wait up to 39 frames to show.
    /// </summary>
    void Update()
    {
        if(Time.frameCount % 40 == 0)
        {
            UpdGUI();
        }
    }

    /// <summary>
    /// Never activates an icon, so one hidden at zero stays hidden until a pickup of that item
    /// turns it back on.
    /// </summary>
    void UpdGUI()
    {
        
        if (invWood.activeSelf == true)
        {
            // The text is written before the zero test. For example, wood going from 2 to 0 writes
            // "0" and then hides the icon in the same pass.
            invWoodNum.text = wood.ToString();
            if (wood == 0)
            {
                invWood.SetActive(false);
            }
        }
        
        if (invCoal.activeSelf == true)
        {
            invCoalNum.text = coal.ToString();
            if (coal == 0)
            {
                // Hidden coal comes back only through the COAL case, which activates the icon
                // again.
                invCoal.SetActive(false);
            }
        }
        
        // Kotel and rope icons carry no number; they only follow their flags.
        if (invKotelok.activeSelf == true)
        {
            if(kotel == false)
            {
                invKotelok.SetActive(false);
            }
        }
        
        if (invRope.activeSelf == true)
        {
            if (rope == false)
            {
                invRope.SetActive(false);
            }
        }
    }
}
