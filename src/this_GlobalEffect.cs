/*
 * Plays an open animation on a group of UI Images and the object's z rotation, plus a matching
 * close that undoes it. Setting begin or calling Replay_Star runs the open: each fixed step adds
 * per-image offset, size and alpha changes plus thisRadiusDuce until stoptime seconds have passed.
 * Setting end or calling Replay_End subtracts the same amounts while thistime counts back down to
 * zero. Start records the resting pose that each open restores first, and the first close records
 * the pose that every later close restores. Work, Stared and Free report progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class this_GlobalEffect : MonoBehaviour
{
    public  Boolean Work;
    public  Boolean Free ;
    public  Boolean Stared;
    public float thistime;


    public bool begin;
    bool begining;
    public bool end;
    bool endbegin;

    public float stoptime;

    public float thisRadiusDuce;
    /// <summary>
    /// posDucelist, WidthAndHeighDuce, colorADucelist and the Star_old and End_old arrays are
    /// indexed per image, so each must be at least imagelist.Length long.
    /// </summary>
    public Image[] imagelist;
    public Vector2[] WidthAndHeighDuce;
    public float[] colorADucelist;
    public Vector2[] posDucelist;
    float begintime;
    float endbegintime;

    float oldthistime=0;
    public Vector2[] Star_oldwidandhei;
    public float[] Star_oldcolor;
    public Vector2[] Star_oldpos;
    public float Star_oldradius;

    public Vector2[] End_oldwidandhei;
    public float[] End_oldcolor;
    public Vector2[] End_oldpos;
    public float End_oldradius;
    /// <summary>
    /// Also checked in Start: if it is already true there, no opening pose is recorded.
    /// </summary>
    public bool SelfInitED=false;  //用于结束前初始化一次
    void Start()
    {
        if (SelfInitED == false)
        {
            for (int i = 0; i < imagelist.Length; i++)
            {
                Star_oldpos[i] = imagelist[i].transform.localPosition;
                Star_oldwidandhei[i] = imagelist[i].rectTransform.sizeDelta;
                Star_oldcolor[i] = imagelist[i].color.a;
            }
            Star_oldradius = gameObject.transform.rotation.eulerAngles.z;
        }
    }

    void FixedUpdate()
    {
         // Work turns true once thistime passes 0.02, and Stared once thistime reaches stoptime.
         // Both fall back as a close counts thistime down.
         if(thistime>0.02)
        {
            Work = true;
        }
        else
        {
            Work = false;
        }


        if(thistime>=stoptime)
        {
            Stared = true;     //当start动画播放完毕设置为true
        }
        else
        {
            Stared = false;
        }
         // Images block raycasts only while begin or end is set. Once the object is idle or fully
         // open, they let input through.
         if(!begin&&!end)
        {
            Free = true;
            for (int i = 0; i < imagelist.Length; i++)
            {
                imagelist[i].raycastTarget = false;
            }
        }
        else
        {
            Free = false;
            for (int i = 0; i < imagelist.Length; i++)
            {
                imagelist[i].raycastTarget = true;
            }
        }
        if (begin)
        {
            end = false;
            // A finished open clears begining here. The later check clears only begin, so the else
            // branch below re-arms begin once to let this check run.
            if (thistime>stoptime)
            {
                begin = false;
                begining = false;
                return;
            }
            // The first step of an open restores the recorded resting pose, so each open starts
            // from the same state.
            if(!begining)
            {
                begintime = Time.time;
                begining = true;
                Init_star();
            }
            thistime = Time.time - begintime;

            if (thistime>stoptime)
            {
                begin = false;
                return;
            }

            // Changes are applied per fixed step, not per second. At a 0.02 s step with stoptime
            // 0.5 there are about 25 steps, so a thisRadiusDuce of 2 turns the object about 50
            // degrees.
            gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, gameObject.transform.rotation.eulerAngles.z + thisRadiusDuce) };
            for (int i = 0; i < imagelist.Length; i++)
            {
                imagelist[i].transform.localPosition += new Vector3(posDucelist[i].x, posDucelist[i].y,0);
                imagelist[i].rectTransform.sizeDelta += WidthAndHeighDuce[i];
                imagelist[i].color = new Color(imagelist[i].color.r, imagelist[i].color.g, imagelist[i].color.b, imagelist[i].color.a +colorADucelist[i]);
            }
        }
        else
        {
            // Keeps an open running if begin was cleared from outside. Replay_End clears begining
            // to stop this.
            if (begining)
            {
                begin = true;
            }
        }


        if(end)

        {
            begin = false;
            
            if (thistime <= 0)
            {
                oldthistime = 0;
                endbegin = false;
                end = false;
                return;
            }
            // The first close captures the current pose as the close's start, and Init_end
            // restores it on every close, including this one.
            if (SelfInitED == false)
            {
                SelfInitED = true;
                End_oldradius = gameObject.transform.rotation.eulerAngles.z;
                for (int i = 0; i < imagelist.Length; i++)
                {
                    End_oldpos[i] = imagelist[i].transform.localPosition;
                    End_oldwidandhei[i] = imagelist[i].rectTransform.sizeDelta;
                    End_oldcolor[i] = imagelist[i].color.a;
                }
            }
            if (!endbegin)

            {
                endbegintime = Time.time;
                endbegin = true;
                if (SelfInitED)
                {
                     Init_end();
                }
                // The countdown always starts from stoptime, even when it interrupts an unfinished
                // open.
                thistime = stoptime;
            }

            if(oldthistime==0)
            {
                oldthistime = thistime;
            }

            // Example: with stoptime 0.5 and a close starting at time 10, thistime is 0.2 at time
            // 10.3. At 10.5 or later it reaches 0 and the close stops.
            thistime = oldthistime - (Time.time - endbegintime);
           
            gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, gameObject.transform.rotation.eulerAngles.z - thisRadiusDuce) };
            for (int i = 0; i < imagelist.Length; i++)
            {
                imagelist[i].transform.localPosition -= new Vector3(posDucelist[i].x, posDucelist[i].y, 0);
                imagelist[i].rectTransform.sizeDelta -= WidthAndHeighDuce[i];
                imagelist[i].color = new Color(imagelist[i].color.r, imagelist[i].color.g, imagelist[i].color.b, imagelist[i].color.a - colorADucelist[i]);
            }
        }
        else
        {
            // As with the open, a close in progress resumes if end was cleared from outside.
            if (endbegin)
            {
                end = true;
            }
        }
    }
    void Init_star()
    {
        for (int i = 0; i < imagelist.Length; i++)
        {
            imagelist[i].transform.localPosition = new Vector3(Star_oldpos[i].x, Star_oldpos[i].y, imagelist[i].transform.localPosition.z);
            imagelist[i].rectTransform.sizeDelta =Star_oldwidandhei[i];
            imagelist[i].color = new Color(imagelist[i].color.r, imagelist[i].color.g, imagelist[i].color.b, Star_oldcolor[i]);
        }
        gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, Star_oldradius) };

    }
    void Init_end()
    {
        for (int i = 0; i < imagelist.Length; i++)
        {
            imagelist[i].transform.localPosition = new Vector3(End_oldpos[i].x, End_oldpos[i].y, imagelist[i].transform.localPosition.z);
            imagelist[i].rectTransform.sizeDelta = End_oldwidandhei[i];
            imagelist[i].color = new Color(imagelist[i].color.r, imagelist[i].color.g, imagelist[i].color.b, End_oldcolor[i]);
        } 
        gameObject.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, End_oldradius) };
    }
    /// <summary>
    /// Forces a close from the fully open time, cancelling an open still running.
    /// </summary>
    public void Replay_End()
    {
        thistime = stoptime;
        begin = begining = false;
        end = true;
    }
    public void Replay_Star()
    {
        // Resetting thistime to 0 keeps the open from treating itself as already finished.
        thistime = 0;
        begin = true;
    }

}
