/*
 * Sets the msg of the MsgTrigger on the same object from four inspector strings, chosen by
 * Application.systemLanguage. It runs in Awake, before MsgTrigger's Start or any trigger callback.
 * The Chinese variants share China, and languages without a case get English.
 */
using UnityEngine;
using UnityEngine.UI;

public class MsgTriggerLocalization : MonoBehaviour 
{
    public string Russia;
    public string Janap;
    public string China;
    public string English;
    void Awake()
    {
        switch (Application.systemLanguage)
        {
            // Russian
            case SystemLanguage.Russian:
                GetComponent<MsgTrigger>().msg = Russia;
                break;
            // Janap
            case SystemLanguage.Japanese:
                GetComponent<MsgTrigger>().msg = Janap;
                break;
            // China
            case SystemLanguage.ChineseTraditional:
                GetComponent<MsgTrigger>().msg = China;
                break;
            case SystemLanguage.Chinese:
                GetComponent<MsgTrigger>().msg = China;
                break;
            case SystemLanguage.ChineseSimplified:
                GetComponent<MsgTrigger>().msg = China;
                break;
            // English - default lang
            default:
                GetComponent<MsgTrigger>().msg = English;
                break;
        }
    }
}
