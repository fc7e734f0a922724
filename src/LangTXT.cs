/*
 * Sets the Text on the same object once, at Start, to one of four inspector strings chosen by
 * Application.systemLanguage. The three Chinese variants share China, and every language without a
 * case gets English. It reads the device language directly, so changing the language after Start
 * has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangTXT : MonoBehaviour 
{
    public string Russia;
    public string Janap;
    public string China;
    public string English;
    void Start()
    {
        switch (Application.systemLanguage)
        {
            // Russian
            case SystemLanguage.Russian:
                GetComponent<Text>().text = Russia;
                break;
            // Janap
            case SystemLanguage.Japanese:
                GetComponent<Text>().text = Janap;
                break;
            // China
            case SystemLanguage.ChineseTraditional:
                GetComponent<Text>().text = China;
                break;
            case SystemLanguage.Chinese:
                GetComponent<Text>().text = China;
                break;
            case SystemLanguage.ChineseSimplified:
                GetComponent<Text>().text = China;
                break;
            // English - default lang
            default:
                GetComponent<Text>().text = English;
                break;
        }
    }
}
