/*
 * Shares player sound sources and the system language through a static Instance set in Awake.
 */
using UnityEngine;

public class Snd : MonoBehaviour
{
    static Snd instance;
    public static Snd Instance
    {
        get { return instance; }
    }

    public AudioSource playerHit;
    public AudioSource playerLose;
    public AudioSource playerCollect;

    public SystemLanguage lang;

    private void Awake()
    {
        instance = this;
        lang = Application.systemLanguage;
    }
}
