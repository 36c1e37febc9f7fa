/*
 * Cycles a wolf through idle, a second idle and a howl, advancing every 10 seconds, and plays the
 * matching clip each frame. It starts and stops the howl sound through the soundMaster object. A
 * coroutine advances the state and then restarts itself, so the cycle repeats while the object
 * stays active.
 */
using UnityEngine;
using System.Collections;

public class WolfAnimation : MonoBehaviour
{
    int anim;
    // Use this for initialization
    public void Start()
    {
        anim = 0;
        StartCoroutine("changeAnim");

    }
    IEnumerator changeAnim()
    {
        yield return new WaitForSeconds(10f);
        anim++;
        // The index wraps from 2 back to 0, giving idle at 0s, idle2 at 10s, howl at 20s and idle
        // again at 30s.
        if (anim > 2)
        {
            anim = 0;
        }
        if (anim == 2)
        {
            // The howl sound is started only when the stored sound setting is 1; a missing key
            // reads as 0 and stays silent.
            int sd = PlayerPrefs.GetInt("soundvalue");
            if (sd == 1)
            {
                GameObject managementObject = GameObject.Find("soundMaster");
                BGSound bg = managementObject.GetComponent<BGSound>();
                bg.wolfHowlingStop();
                bg.wolfHowling();
            }

        }
        else
        {
            // Outside the howl state the howl sound is stopped, whatever the sound setting.
            GameObject managementObject = GameObject.Find("soundMaster");
            BGSound bg = managementObject.GetComponent<BGSound>();
            bg.wolfHowlingStop();
        }
        StartCoroutine("changeAnim");



    }
    // Update is called once per frame
    void Update()
    {

        if (anim == 0)
        {
            GetComponent<Animation>().Play("wolf_idle");

        }
        else if (anim == 1)
        {
            GetComponent<Animation>().Play("wolf_idle2");

        }
        else if (anim == 2)
        {
            GetComponent<Animation>().Play("wolf_howl");
            // Slows the howl clip to 60% speed, reapplied on every frame the howl state holds.
            GetComponent<Animation>()["wolf_howl"].speed = 0.6f;
        }
    }
}
