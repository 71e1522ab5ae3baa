/*
 * Shows the frame rate measured over each half-second of real time beside a running average, and
 * keeps that average in static fields so other code can read AvgFps.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowFPS : MonoBehaviour
{
    public static float allfps;
    public static float fpscount;
    public static float AvgFps {
        get {
            return allfps / fpscount;
        }
    }

    public float f_UpdateInterval = 0.5f;

    private float f_LastInterval;

    //Frames的累计值
    private int i_Frames = 0;

    //FPS值
    private float f_Fps;

    public Text text;
    void Start()
    {
        f_LastInterval = Time.realtimeSinceStartup;
        i_Frames = 0;
        allfps = 0;
        fpscount = 0;
    }

    void Update()
    {
        //每帧Frames累加1
        i_Frames++;

        // Example: 30 frames counted over 0.5 s give 60. allfps and fpscount grow every frame
        // rather than every interval, so each measured value is weighted by the number of frames
        // it stays on screen.
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            //带入数据，计算FPS值
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            //重置Frames值
            i_Frames = 0;
            //重置LastInterval值
            f_LastInterval = Time.realtimeSinceStartup;
        }
            text.text = "FPS:" + f_Fps.ToString("f0") + " 平均:"+AvgFps.ToString("f0");
            allfps += f_Fps;
            fpscount ++;
    }
}
