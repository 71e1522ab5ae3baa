/*
 * Works out the play area from the GameRange's position and ConstRange size and publishes it as
 * static bounds. Three wider boxes share the same centre: Dm uses 2.2 and 1.3 times the
 * half-sizes, Zd 1.5 and E 1.1. InRange maps 0..1 fractions into the area, and OfRange maps world
 * points back. Update counts down the static timers set by ClearDm, ClearDm_GetGread and
 * PickGetPoint, raising the matching flag while each is positive. During clear and hide it calls
 * Dm.testandDestrey. It also retries SetRange until a canvas is assigned.
 */
using UnityEngine;

public class Range : MonoBehaviour
{
    public GameRange canvas;
    public static float Xmax, Xmin, Ymax, Ymin, Xcenter, Ycenter;
    public static float maxX_minX, maxX_minX_half, maxY_minY, maxY_minY_half;
    public static float Dm_Xmax, Dm_Xmin, Dm_Ymax, Dm_Ymin;
    public static float Zd_Xmax, Zd_Xmin, Zd_Ymax, Zd_Ymin;
    public static float E_Xmax, E_Xmin, E_Ymax, E_Ymin;
    public float xmax, ymax, xmin, ymin;
    public static bool close,DmClear,Dmhide,PickGet;
    private static float PickGetTimes,ClearDmTimes,Dmhidetime;

    public bool SetEd = false;
    /// <summary>
    /// Scales the fractions by the canvas pixel size; 0.2 of a 1080-pixel width gives 216.
    /// </summary>
    public static Vector3 InCanvas_pos(float x, float y, float setZ)
    {
        return new Vector3(GlobalTool.canvass.pixelRect.width * x, GlobalTool.canvass.pixelRect.height * y, setZ);
    }

    void Start()
    {
        SetRange();
    }

    public void SetRange()
    {
        // With no canvas, SetEd stays false and Update calls SetRange again every frame.
        if (canvas == null) return;
        SetEd = true;
        close = false;
        Ymin = canvas.transform.position.y - canvas.ConstRange.y / 2;
        Xmin = canvas.transform.position.x - canvas.ConstRange.x / 2;
        Ymax = canvas.transform.position.y + canvas.ConstRange.y / 2;
        Xmax = canvas.transform.position.x + canvas.ConstRange.x / 2;

        Xcenter = Xmin + (Xmax - Xmin) * 0.5f;
        Ycenter = Ymin + (Ymax - Ymin) * 0.5f;
        maxX_minX = Xmax - Xmin; maxY_minY = Ymax - Ymin; maxX_minX_half = maxX_minX / 2; maxY_minY_half = maxY_minY / 2;

        // For example, a centre of 0 and a width of 10 give a half-width of 5, so the Dm box runs
        // from -11 to 11 in x.
        Dm_Xmax = Xcenter + maxX_minX_half * 2.2f;
        Dm_Xmin = Xcenter - maxX_minX_half * 2.2f;
        Dm_Ymax = Ycenter + maxY_minY_half * 1.3f;
        Dm_Ymin = Ycenter - maxY_minY_half * 1.3f;

        Zd_Xmax = Xcenter + maxX_minX_half * 1.5f;
        Zd_Xmin = Xcenter - maxX_minX_half * 1.5f;
        Zd_Ymax = Ycenter + maxY_minY_half * 1.5f;
        Zd_Ymin = Ycenter - maxY_minY_half * 1.5f;

        E_Xmax = Xcenter + maxX_minX_half * 1.1f;
        E_Xmin = Xcenter - maxX_minX_half * 1.1f;
        E_Ymax = Ycenter + maxY_minY_half * 1.1f;
        E_Ymin = Ycenter - maxY_minY_half * 1.1f;

        xmax = Xmax; xmin = Xmin; ymax = Ymax; ymin = Ymin;
    }
    public static Vector2 InRange(Vector2 c)
    {
        return InRange(c.x, c.y);
    }
    public static Vector2 InRange(float x, float y)
    {
        // Fraction 0 maps to the minimum edge and 1 to the maximum; x 0.5 with Xmin -5 and width
        // 10 gives 0.
        return new Vector2(x * maxX_minX + Xmin, y * maxY_minY + Ymin);
    }

    public static Vector2 OfRange(Vector3 vector)
    {
        return new Vector2((vector.x - Xmin) / maxX_minX, (vector.y - Ymin) / maxY_minY);
    }

    public static float RangeY(float y)
    {
        return y * maxY_minY + Ymin;
    }

    public static Vector3 InRange(float x, float y, float Z)
    {
        return new Vector3(x * maxX_minX + Xmin, y * maxY_minY + Ymin, Z);
    }

    /// <summary>
    /// Close raises close and runs Dm.testandDestrey once; the next SetRange sets close back to
    /// false.
    /// </summary>
    public static void Close()
    {
        close = true;
        Dm.testandDestrey();
    }
    /// <summary>
    /// ClearDm drives the Dmhide timer, while ClearDm_GetGread below drives the DmClear timer.
    /// </summary>
    public static void ClearDm(float times)
    {
        Dmhidetime=times;
    } 
    
    public static void ClearDm_GetGread(float times)
    {
        ClearDmTimes = times;
    } 
    
    public static void PickGetPoint(float times)
    {
        PickGetTimes = times;
    }
    public void Update()
    {
        if (!SetEd) SetRange();
        // Each timer loses Global.Updatetime per frame, so with an Updatetime of 0.02 a time of 1
        // lasts 50 frames. Its flag stays true for exactly those frames.
        if (ClearDmTimes > 0)
        {
            DmClear = true;
            ClearDmTimes -= Global.Updatetime;
            Dm.testandDestrey();
        }
        else
            DmClear = false;

        if (PickGetTimes > 0)
        {
            PickGet = true;
            PickGetTimes -= Global.Updatetime;
        }
        else
            PickGet = false;

        if (Dmhidetime > 0)
        {
            Dmhide = true;
            Dmhidetime -= Global.Updatetime;
            Dm.testandDestrey();
        }
        else
            Dmhide = false;
    }
}
