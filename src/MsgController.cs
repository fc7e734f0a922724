/*
 * Shows queued strings one at a time on a panel. Other scripts add to msgs through the static
 * Instance, and Update starts Show whenever the queue is non-empty and canShow is set. Show clears
 * canShow for its whole run and removes the entry only at the end, so msgs[0] stays the message on
 * screen and new additions wait behind it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MsgController : MonoBehaviour 
{
    public List<string> msgs;
    public float delay;
    private float timer;
    public GameObject msgPanel;
    public Image msgPanelImage;
    public Text msgText;
    private bool canShow = true;

    /// <summary>
    /// Set in Awake with no duplicate check, so Instance returns the last MsgController to wake.
    /// </summary>
    private static MsgController instance;
    public static MsgController Instance
    {
        get{return instance;}
    }

    void Awake()
    {
        instance = this;
    }

	void Update () 
    {
        if(msgs.Count > 0 && canShow)
        {
            StartCoroutine(Show(msgs[0]));
        }
	}

    IEnumerator Show(string text)
    {
        canShow = false;
        msgPanel.SetActive(true);
        msgText.text = text;
        msgPanelImage.color = new Color(0, 0, 0, 0);
        msgText.color = new Color(1, 1, 0, 0);
        float t = 0;

        while (t <= 1)
        {
            msgPanelImage.color = new Color(0, 0, 0, 0.7f * t);
            yield return null;
            // Adding deltaTime times 15 makes each of the four fades last about 1/15 of a second.
            t += Time.deltaTime * 15;
        }
        t = 0;

        while (t <= 1)
        {
            msgText.color = new Color(1, 1, 0, 1 * t);
            yield return null;
            t += Time.deltaTime * 15;
        }

        msgPanelImage.color = new Color(0, 0, 0, 0.7f);
        msgText.color = new Color(1, 1, 0, 1);

        // Hold time grows with length: a 20-character message stays for 0.75 + 1 = 1.75 seconds.
        yield return new WaitForSeconds(0.75f + (text.Length / 20f));
        t = 1;

        while (t >= 0)
        {
            msgText.color = new Color(1, 1, 0, 1 * t);
            yield return null;
            t -= Time.deltaTime * 15;
        }
        t = 1;

        while (t >= 0)
        {
            msgPanelImage.color = new Color(0, 0, 0, 0.7f * t);
            yield return null;
            t -= Time.deltaTime * 15;
        }

        msgs.RemoveAt(0);
        msgPanel.SetActive(false);
        canShow = true;
    }
}
