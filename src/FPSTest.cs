/*
 * Shows a frame rate on the attached GUIText every half second, averaging the time-scaled
 * per-frame rates over that interval. Start asks for a target of 60 frames per second.
 */
using UnityEngine;

public class FPSTest : MonoBehaviour
{
    float accum = 0;
    int frames = 0;
    float fpsRate;
    float totalTime = 0;
    float timeleft;
    float updateInterval = 0.5F;
    void Start()
    {
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
    }


    void Update()
    {
        timeleft -= Time.deltaTime;
        if (Time.deltaTime > 0)
            accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            fpsRate = accum / frames;
            GetComponent<GUIText>().text = "FPS = " + fpsRate.ToString("f2");
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
    void checkFPSforEveryPlay()
    {
    }

}
