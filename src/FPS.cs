using UnityEngine;

public class FPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum; // FPS accumulated over the interval
    private int frames; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Adds the scaled instantaneous rate each frame; the readout is the mean over frames, e.g.
        // 30 frames at 0.0167s give about 60.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
		
        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0)
        {
            // display two fractional digits (f2 format)
            guiText.text = "FPS:" + (accum/frames).ToString("f2") + " - T:" + GameContext.Current.gameDuration.ToString("f1");
            // Restarting from the full interval drops any overshoot, so intervals run slightly
            // long on slow frames.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
