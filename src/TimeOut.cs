/*
 * Keeps a static game clock and speed mode. FixedUpdate sets Global.Game.gamespeed to 50 in
 * high-speed mode and to 100 otherwise, then adds Global.Stemptime to time only while Run is true.
 * Pause and Break both stop the clock, Continue starts it again, and reset sets it to zero and
 * returns to high speed.
 */
using TMPro;
using UnityEngine;

public class TimeOut : MonoBehaviour
{
    private static float time;
    static bool Run;       
    private static bool heighspeed = true;

    public static float Time { get { return time; } }
    public static bool run { get { return Run; } }
    public static bool HeighSpeed { get { return heighspeed; } set { heighspeed = value; } }

    private void Start()
    {
        reset();
    }    
    public static void ReStarTimeClock()
    {
        reset();
    }
    void FixedUpdate()
    {
        // gamespeed is set before the Run check, so a speed toggle takes effect even while the
        // clock is paused.
        if (heighspeed)
            Global.Game.gamespeed = 50;
        else
            Global.Game.gamespeed = 100;
        if (!Run)
        {
            return;
        }
        time += Global.Stemptime;
    }
    /// <summary>
    /// Start also calls reset, so every TimeOut instance that starts restarts the shared clock.
    /// </summary>
    public static void reset()
    {
        heighspeed = true;
        Global.Game.gamespeed = 50;
        time = 0;
        Run = true;
    }
    public static void Pause()
    {
        Run = false;
    } 
    public static void Continue()
    {
        Run = true;
    }
    public static void Break()
    {
        Run = false;
    }
    public static void TurnSpeed()
    {
        heighspeed = !heighspeed;
    }
}
