/*
 * Flashes red and blue light groups and enables the AudioSource while switched on with the H key.
 * A 12-step cycle advances whenever the timer reaches zero. Steps 1 and 3 show red only, 5 and 7
 * show blue only, and 2, 4, 6 and 8 turn both off. Steps 9 to 12 match no branch, so the lights
 * stay off through them. Switching off turns every light and the audio off.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    public Light[] RedLights;
    public Light[] BlueLights;

    private float timer;
    private int lightNum;

    public float time = 20.0f;

    enum LightsMode { Active = 1, Inactive = 2 }

    private LightsMode lightsMode = LightsMode.Inactive;


    void Update()
    {
        // The else-if keeps a single H press from toggling twice in the same frame.
        if (Input.GetKeyDown(KeyCode.H) && lightsMode == LightsMode.Inactive)
        {
            lightsMode = LightsMode.Active;
        }
        else if (Input.GetKeyDown(KeyCode.H) && lightsMode == LightsMode.Active)
        {
            lightsMode = LightsMode.Inactive;
        }

        if (lightsMode == LightsMode.Active)
        {
            // The timer drains from 1 at `time` units per second. With time 20, each step lasts
            // 0.05 seconds and a full cycle takes 0.6 seconds. The timer starts at 0, so the first
            // active frame moves straight to step 1.
            timer = Mathf.MoveTowards(timer, 0, Time.deltaTime * time);
            audio.enabled = true;
            if (timer == 0)
            {
                lightNum++;
                if (lightNum > 12)
                {
                    lightNum = 1;
                }
                timer = 1;
            }

            if (lightNum == 1 || lightNum == 3)
            {
                foreach (var light in RedLights)
                {
                    light.enabled = true;
                }
                foreach (var light in BlueLights)
                {
                    light.enabled = false;
                }
            }
            if (lightNum == 5 || lightNum == 7)
            {
                foreach (var light in BlueLights)
                {
                    light.enabled = true;
                }
                foreach (var light in RedLights)
                {
                    light.enabled = false;
                }
            }
            if (lightNum == 2 || lightNum == 4 || lightNum == 6 || lightNum == 8)
            {
                foreach (var light in BlueLights)
                {
                    light.enabled = false;
                }
                foreach (var light in RedLights)
                {
                    light.enabled = false;
                }
            }
        }
        else
        {
            audio.enabled = false;
            foreach (var light in BlueLights)
            {
                light.enabled = false;
            }
            foreach (var light in RedLights)
            {
                light.enabled = false;
            }
        }
    }
}
