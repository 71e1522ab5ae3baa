/*
 * While takeIt is set, pauses TimeOut on every physics step and keeps everything in Things active.
 * After allTime seconds, measured from Time.time at the first step, EndThisTake clears the state
 * and resumes the clock. While takeIt is false, every object in Things is turned off on each step.
 */
using UnityEngine;

public class take : MonoBehaviour
{
    public bool takeIt;
    public float allTime = 15, thistime;
    private float begintime;
    public GameObject[] Things;

    public void FixedUpdate()
    {
        if (takeIt)
        {
            // A begintime of 0 marks a take that has not started yet, so the first active step
            // records the start time.
            if (begintime == 0)
                begintime = Time.time;
            thistime = Time.time - begintime;
            // Pausing on every step overrides any other code that resumes the clock during the
            // take.
            TimeOut.Pause();
            for (int i = 0; i < Things.Length; i++)
            {
                Things[i].SetActive(true);
            }
            if (thistime > allTime)
            {
                EndThisTake();
                return;
            }
        }
        else
        {
            for (int i = 0; i < Things.Length; i++)
            {
                Things[i].SetActive(false);
            }
        }
    }
    public void EndThisTake()
    {
        takeIt = false;
        begintime = 0;
        thistime = 0;
        TimeOut.Continue();
    }
}
