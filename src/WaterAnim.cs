/*
 * Makes a water object follow the camera on x every fourth frame, and moves each wave child in a
 * circle around its starting local position. SetRain scales speed and size by 1.5 from the values
 * saved in Start, so repeated calls never compound.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaterAnim : MonoBehaviour
{
    public float speed;
    public float size;
    float oSpeed;
    float oSize;
    public Transform cam;

    public List<Transform> waves;
    List<Vector3> localOffset;

    private float timer;

    void Start()
    {
        oSpeed = speed;
        oSize = size;

        localOffset = new List<Vector3>();

        for (int k = 0; k < waves.Count; k++)
        {
            localOffset.Add(waves[k].localPosition);
        }
    }

    void Update()
    {
        SetPosition();
        Anim();
    }

    void SetPosition()
    {
        if ((Time.frameCount % 4) == 0)
        {
            transform.position = new Vector3(cam.position.x, transform.position.y, transform.position.z);
        }
    }

    void Anim()
    {
        timer += Time.deltaTime * speed;

        for (int k = 0; k < waves.Count; k++)
        {
            // Later list entries cycle slower: with 3 waves the time multipliers are 2.256, 1.628
            // and 1.
            waves[k].localPosition = localOffset[k] + GetOffset(timer * (1f + 0.628f * (waves.Count - 1 - k)), size);
        }
    }

    Vector3 GetOffset(float t, float s)
    {
        return new Vector3(Mathf.Sin(t) * s, Mathf.Cos(t) * s, 0);
    }

    public void SetRain(bool isRain)
    {
        if (isRain)
        {
            speed = oSpeed * 1.5f;
            size = oSize * 1.5f;
        }
        else
        {
            speed = oSpeed;
            size = oSize;
        }
    }

}
