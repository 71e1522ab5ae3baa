/*
 * Small general helpers for a 2D game: a toggling flag, point-in-circle, rectangle and range tests
 * against bounds held in Range, per-axis clamping, mouse hit tests in screen space, and random
 * offsets scaled by Global factors. Every type here is static except Bool, and none keeps state
 * between calls apart from a Bool instance's flag. Several helpers treat the all-zero Vector3,
 * Vector2 or Color as "no value": Safety.Safe returns false for it, ImageOf.GameObject returns it
 * when nothing is found, and RandomRange returns it unchanged.
 */
using UnityEngine;
public class Bool
{
    public bool On {
        get { return on; }
        set { on = value; }
        }
    private bool  on;

    /// <summary>
    /// Flips the flag and returns the new value, so a false flag returns true.
    /// </summary>
    public bool Turn()
    {

        if (on)
            on = false;
        else on = true;

        return on;
    }


    /// <summary>
    /// Flips the caller's own variable through the reference and hands back a reference to that
    /// same storage, so the result can be chained or assigned through.
    /// </summary>
    public static ref bool Turn(ref bool on)
    {

        if (on == true)
            on = false;
        else on = true;

        return ref on;
    }

    /// <summary>
    /// Reading this property flips the flag and returns the value it had before the flip: with On
    /// false it sets On to true and returns false.
    /// </summary>
    public bool andTurn {          
        get { 
            if (On == true)
                On = false;
            else On = true;

            return !On;
            }     
    }
    

    public Bool()
    {
        On = false;
    }
}



public static class Is
{




    /// <summary>
    /// Inclusive range test that tolerates swapped bounds: In(1, 5, 10) swaps to min 1 and max 10
    /// and returns true, and a value equal to either bound also counts as inside.
    /// </summary>
    public static bool In(float max, float a , float min)
    {

        if (max < min)
        {
            float temp = min;
            min = max;
            max = temp;
        }

        if (a <= max && a >= min)
        {
            return true;
        }

        return false;

    }




    /// <summary>
    /// Circle test on x and y only; z is ignored, and comparing squared distance with rad squared
    /// avoids a square root. With center (0,0), rad 2 and test (1,1), 1+1=2 ≤ 4 gives true.
    /// </summary>
    public static bool In (Vector3 test,float rad,Vector3 center)
    {

        if ((test.x - center.x) * (test.x - center.x) + (test.y - center.y) * (test.y - center.y) <= rad * rad)
        {
            return true;
        }
        return false;
    }
    public static bool In(Vector2 test, float rad, Vector3 center)
    {

        if ((test.x - center.x) * (test.x - center.x) + (test.y - center.y) * (test.y - center.y) <= rad * rad)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Long is the full extent along y and width the full extent along x, both halved into
    /// half-extents: Long 4 and width 2 accept |dy| ≤ 2 and |dx| ≤ 1.
    /// </summary>
    public static bool At(Vector3 test,float Long, float width, Vector3 center)
    {
     
        float L = Long / 2;
        float W = width / 2;

        if (Mathf.Abs(test.x - center.x) <= W
             && Mathf.Abs(test.y - center.y) <= L
            )
            return true;
        return false;
    }

    /// <summary>
    /// The out-of-range checks use strict comparisons, so a point lying exactly on a bound counts
    /// as inside; each set of bounds comes from its own Range fields.
    /// </summary>
    public static bool OutofrangeDm(Vector3 vector)
    {
        if (vector.y < Range.Dm_Ymin || vector.y > Range.Dm_Ymax || vector.x > Range.Dm_Xmax || vector.x < Range.Dm_Xmin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool OutofrangeZidan(Vector3 vector)
    {
        if (vector.y < Range.Zd_Ymin || vector.y > Range.Zd_Ymax || vector.x > Range.Zd_Xmax || vector.x < Range.Zd_Xmin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Exact negation of OutofrangeDm, just as InRange below negates Outofrange.
    /// </summary>
    public static bool InRangeDm(Vector3 vector)
    {
        if (OutofrangeDm(vector))
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public static bool Outofrange(Vector3 vector)
    {
        if (vector.y < Range.Ymin || vector.y > Range.Ymax || vector.x > Range.Xmax || vector.x < Range.Xmin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool OutofrangeEnemy(Vector3 vector)
    {
        if (vector.y < Range.E_Ymin || vector.y > Range.E_Ymax || vector.x > Range.E_Xmax || vector.x < Range.E_Xmin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static bool InRange(Vector3 vector)
    {
        if (Outofrange(vector))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

}

public static class Safety
{
    /// <summary>
    /// Returns false only for the all-zero vector, which other helpers here return to mean
    /// "nothing".
    /// </summary>
    public static bool Safe(Vector3 someUsafty)
    {
        if (someUsafty != new Vector3())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// new Color() is (0,0,0,0), so a fully transparent black counts as unset here, as does the
    /// fallback from ImageOf.GameObject.
    /// </summary>
    public static bool Safe(Color someUsafty)
    {
        if (someUsafty != new Color())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Always copies and always returns true; the Color overload below copies only a non-default
    /// color and reports whether it did.
    /// </summary>
    public static bool copy(Vector3 someUsafty, ref Vector3 mytemp)
    {
        mytemp = someUsafty;
        return true;
    }
    public static bool copy(Color someUsafty, ref Color mytemp)
    {
        if (someUsafty != new Color())
        {
            mytemp = someUsafty;
            return true;
        }
        return false;
    }
    public static bool Recopy(Vector3 mytemp, ref Vector3 someUsafty)
    {
        someUsafty = mytemp;
        return true;
    }
    /// <summary>
    /// The test is on the destination, not on mytemp: the write happens only when someUsafty is
    /// currently not the default color.
    /// </summary>
    public static bool Recopy(Color mytemp, ref Color someUsafty)
    {
        if (someUsafty != new Color())
        {
            someUsafty = mytemp;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clamps one axis, picked by "x", "y" or "z" in either case, into the range of small and big
    /// in either order. In("y", 5, -2, (0,7,3)) gives max 5 and min -2, so y becomes 5 and the
    /// result is (0,5,3). Any other string returns the vector unchanged.
    /// </summary>
    public static Vector3 In(string str, float small, float big, Vector3 a)
    {
         
        float x = a.x;
        float y = a.y;
        float z = a.z;

        float max;
        float min;
        if (big > small)
        {
            max = big;
            min = small;
        }
        else
        {
            max = small;
            min = big;
        }

        if (str == "x" || str == "X")
        {
            if (x > max)
            {
                x = max;
            }
            if (x < min)
            {
                x = min;
            }
        }
        else if (str == "y" || str == "Y")
        {
            if (y > max)
            {
                y = max;
            }
            if (y < min)
            {
                y = min;
            }
        }

        else if (str == "z" || str == "Z")
        {
            if (z > max)
            {
                z = max;
            }
            if (z < min)
            {
                z = min;
            }
        }
        return new Vector3(x, y, z);
    }
    /// <summary>
    /// Same per-axis clamp with a char selector.
    /// </summary>
    public static Vector3 In(char str, float small, float big, Vector3 a)
    {

        float x = a.x;
        float y = a.y;
        float z = a.z;

        float max;
        float min;

        if (big > small)
        {
            max = big;
            min = small;
        }
        else
        {
            max = small;
            min = big;
        }

        if (str == 'x' || str == 'X')
        {

            if (x > max)
            {
                x = max;
            }
            if (x < min)
            {
                x = min;
            }
        }
        else if (str == 'y' || str == 'Y')
        {

            if (y > max)
            {
                y = max;
            }
            if (y < min)
            {
                y = min;
            }
        }

        else if (str == 'z' || str == 'Z')
        {

            if (z > max)
            {
                z = max;
            }
            if (z < min)
            {
                z = min;
            }
        }
        return new Vector3(x, y, z);
    }
    /// <summary>
    /// Same clamp, taking the three components as separate floats.
    /// </summary>
    public static Vector3 In(string str, float small, float big, float X, float Y, float Z)
    {
        float max;
        float min;
        if (big > small)
        {
            max = big;
            min = small;
        }
        else
        {
            max = small;
            min = big;
        }
        if (str == "x" || str == "X")
        {
            if (X > max)
            {
                X = max;
            }
            if (X < min)
            {
                X = min;
            }
        }
        else if (str == "y" || str == "Y")
        {

            if (Y > max)
            {
                Y = max;
            }
            if (Y < min)
            {
                Y = min;
            }
        }

        else if (str == "z" || str == "Z")
        {

            if (Z > max)
            {
                Z = max;
            }
            if (Z < min)
            {
                Z = min;
            }
        }
        return new Vector3(X, Y, Z);
    }

    /// <summary>
    /// Clamp with swappable bounds: Between(0, 10, 15) swaps to min 0 and max 10 and returns 10.
    /// </summary>
    public static float Between(float max, float min, float f)
    {
        if (min > max)
        {
            float temp = min;
            min = max;
            max = temp;
        }
        if (f > max)
        {
            f = max;
        }
        if (f < min)
        {
            f = min;
        }
        return f;
    }

    /// <summary>
    /// Clamps x and y separately, each pair of bounds swapped if needed. The Vector3 built at the
    /// end is converted to the Vector2 return type, so its z of 0 is dropped.
    /// </summary>
    public static Vector2 Between2(float max, float min, float fx, float maxy, float miny, float fy)
    {
        if (min > max)
        {
            float temp = min;
            min = max;
            max = temp;
        }
        if (fx > max)
        {
            fx = max;
        }
        else if (fx < min)
        {
            fx = min;
        }


        if (miny > maxy)
        {
            float temp = miny;
            miny = maxy;
            maxy = temp;
        }
        if (fy > maxy)
        {
            fy = maxy;
        }
        else if (fy < miny)
        {
            fy = miny;
        }
        return new Vector3(fx, fy, 0);
    }
    public static Vector3 Between2(float max, float min, float fx, float maxy, float miny, float fy, float Cz)
    {
        if (min > max)
        {
            float temp = min;
            min = max;
            max = temp;
        }
        if (fx > max)
        {
            fx = max;
        }
        else if (fx < min)
        {
            fx = min;
        }


        if (miny > maxy)
        {
            float temp = miny;
            miny = maxy;
            maxy = temp;
        }
        if (fy > maxy)
        {
            fy = maxy;
        }
        else if (fy < miny)
        {
            fy = miny;
        }
        return new Vector3(fx, fy, Cz);
    }
    /// <summary>
    /// Clamps only x; y and z are passed through as Cy and Cz.
    /// </summary>
    public static Vector3 Between2(float max, float min, float fx, float Cy, float Cz)
    {
        if (min > max)
        {
            float temp = min;
            min = max;
            max = temp;
        }
        if (fx > max)
        {
            fx = max;
        }
        if (fx < min)
        {
            fx = min;
        }


        return new Vector3(fx, Cy, Cz);
    }
}

/// <summary>
/// Input.mousePosition is in screen pixels, so every position passed here must be in screen space
/// too.
/// </summary>
public static class Mouse
{
    public static bool In(float rad, Vector3 it)
    {
        if ((Input.mousePosition.x - it.x) * (Input.mousePosition.x - it.x) + (Input.mousePosition.y - it.y) * (Input.mousePosition.y - it.y) <= rad * rad)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// x and y are half-extents: At(10, 5, it) accepts the cursor within 10 pixels horizontally and
    /// 5 vertically of it.
    /// </summary>
    public static bool At(float x, float y, Vector3 it)
    {
        if (Input.mousePosition.x <= it.x + x && Input.mousePosition.x >= it.x - x && Input.mousePosition.y <= it.y + y && Input.mousePosition.y >= it.y - y)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// True only on the frame the left button goes down while the cursor is inside the circle, not
    /// while it is held.
    /// </summary>
    public static bool Begin(float rad, Vector3 it)
    {

        if (In(rad, it) && Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;

    }
    public static bool Begin(float x, float y, Vector3 it)
    {

        if (At(x, y, it) && Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;
    }
}

public static class RandomRange 
{
    /// <summary>
    /// A zero vector returns zero without drawing random numbers. Otherwise x and y are each drawn
    /// from [-v, v], z is forced to 0, and the whole vector is scaled by Global.BexX_Y.
    /// </summary>
    public static Vector3 Vector3_(Vector3 vector) {
        if (vector == new Vector3()) {
            return new Vector3();
        }
        return new Vector3(UnityEngine.Random.Range(-vector.x, vector.x), UnityEngine.Random.Range(-vector.y, vector.y), 0)*Global.BexX_Y;
    }
   public static Vector2 Vector2_(Vector2 vector) {
        if (vector == new Vector2())
        {
            return new Vector2();
        }
       // Unlike Vector3_, x and y get separate scales, Global.BexX and Global.BexY.
       return new Vector2(UnityEngine.Random.Range(-vector.x, vector.x)* Global.BexX, UnityEngine.Random.Range(-vector.y, vector.y) * Global.BexY);
    }
    public static float Float_(float f)
    {
        if (f == 0)
        {
                return 0;
        }
        return UnityEngine.Random.Range(-f, f)* Global.BexX_Y ;
    }
}
