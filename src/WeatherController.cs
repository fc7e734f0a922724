/*
 * Switches weather at random intervals, toggling the rain object and the water animation's rain
 * mode.
 */
using UnityEngine;

public class WeatherController : MonoBehaviour
{
    float timer;
    public float delayTime;
    public WeatherType weather;
    public GameObject rainGO;
    public WaterAnim waterAnim;
    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // The timer starts at 0, so weather is picked on the first frame. After that the next
            // change comes in half to three times delayTime, e.g. 10 to 60 s for 20.
            timer = UnityEngine.Random.Range(delayTime / 2, delayTime * 3);
            ChangeWeather();
        }
    }

    void ChangeWeather()
    {
        // Int Range excludes 2, so CLEAR and RAIN are equally likely.
        weather = (WeatherType)UnityEngine.Random.Range(0, 2);

        switch (weather)
        {
            case WeatherType.CLEAR:
                {
                    SetClear();
                    break;
                }
            case WeatherType.RAIN:
                {
                    SetRain();
                    break;
                }
            default:
                break;
        }
    }

    void SetRain()
    {
        waterAnim.SetRain(true);
        rainGO.SetActive(true);
    }

    void SetClear()
    {
        waterAnim.SetRain(false);
        rainGO.SetActive(false);
    }
}

public enum WeatherType
{
    CLEAR = 0,
    RAIN = 1
}
