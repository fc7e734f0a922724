/*
 * Menu actions: Play shows the loading panel and loads the "game" scene by name, and OpenURL
 * passes its argument to Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour 
{
    public GameObject panelLoad;
    public void Play()
    {
        panelLoad.SetActive(true);
        SceneManager.LoadScene("game");
    }

    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }
}
