/*
 * Tests screen touches against circles and rectangles, and gathers small vector and angle helpers.
 * IsTouch scans Input.touches, takes the first touch that hits the region, and then checks its
 * phase: Began counts as a start, and Began, Moved or Stationary count as held. Re, Plus and Xwith
 * set, add to or multiply one component picked by an axis letter, and Rad gives directions in
 * degrees. To holds 2D distances, array growth, degree-to-direction conversion and periodic curves
 * that run between a minimum and 1.
 */
using UnityEngine;

public static class IsTouch
{
    /// <summary>
    /// Returns on the first touch that Is.In accepts, so a later touch in the same circle is never
    /// looked at, and the phase checks below see only that first one.
    /// </summary>
    static bool In(float rad, Vector3 it,ref Touch touch )
    {
        foreach (Touch a in Input.touches)
        {
            if(Is.In(a.position, rad, it))
            {
                touch = a;
                return true;
            }
        }
        return false;
    }

    //xy是矩形长宽的一半
    static bool At(float x , float y , Vector3 it, ref Touch touch)
    {
        foreach (Touch a in Input.touches)
        {
            // Passes full sizes, 2*y before 2*x, because x and y here are halves of the
            // rectangle's sides.
            if (Is.At(a.position,y+y,x+x, it))
            {
                touch = a;
                return true;
            }
        }
        return false;
    }
    static Vector2 PosOfIn(float rad, Vector3 it)
    {
        Touch a = new Touch();
        if (In(rad, it,ref a))
        {
            return a.position;
        }
        // Returns the zero vector when no touch hits.
        return new Vector2();
    }
    static Vector2 PosOfAt(float x,float y ,Vector3 it)
    {
        Touch a = new Touch();
        if (At(x, y, it, ref a))
        {
            return a.position;
        }
        return new Vector2();
    }
    /// <summary>
    /// Ignores whether a touch was found; a miss returns a default Touch.
    /// </summary>
    static Touch OfAt(float x, float y, Vector3 it)//返回对应的触摸
    {
        Touch a = new Touch();

        At(x, y, it, ref a);
        return a;
    }
    static Touch OfIn(float rad, Vector3 it)//返回对应的触摸
    {
        Touch a = new Touch();
        In(rad, it, ref a);
        return a;
    }


    /// <summary>
    /// 选择相应的圆形区域，判断是否相应begin情况
    /// </summary>
    /// <param name="rad">半径</param>
    /// <param name="it">位置</param>
    /// <returns></returns>
    public static bool Begin(float rad,Vector3 it)
    {
        Touch a = new Touch();
        // The && stops before the phase check when no touch hits, so a miss gives false.
        return In(rad,it,ref a)&&a.phase== TouchPhase.Began;
    }

    /// <summary>
    /// 选择相应的圆形区域，判断是否相应begin情况
    /// </summary>
    /// <param name="rad">半径</param>
    /// <param name="it">位置</param>
    /// <returns></returns>
    public static Touch ofBegin(float rad, Vector3 it)
    {
        Touch a = new Touch();
        In(rad, it, ref a);
        // The hit result is not checked. On a miss, a keeps its default value, and a default Touch
        // is returned in either branch.
        return a.phase == TouchPhase.Began?a:new Touch();
    }
	
	/// <summary>
    /// 选择相应的矩形区域，判断是否相应begin情况，返回相应的触摸
    /// </summary>
    /// <param name="x,y">矩形区域长宽的一半</param>
    /// <param name="it">矩形中心位置</param>
    /// <returns>返回相应的触摸区域</returns>
    public static Touch ofBegin(float x,float y, Vector3 it)
    {
        Touch a = new Touch();
        if(At(x, y, it,ref a))
        {
           return a.phase == TouchPhase.Began?a:new Touch();   
        }
        return new Touch();
    }
	
	/// <summary>
    /// 选择相应的矩形区域，判断是否相应begin情况
    /// </summary>
    /// <param name="x,y">矩形区域长宽的一半</param>
    /// <param name="it">矩形中心位置</param>
    /// <returns>返回相应的触摸区域</returns>
    public static bool Begin(float x,float y, Vector3 it)
    {
        Touch a = new Touch();
        return At(x, y, it,ref a)&&a.phase== TouchPhase.Began;
    }


    /// <summary>
    /// 选择相应的圆形区域，判断是否相应On情况
    /// </summary>
    /// <param name="rad">半径</param>
    /// <param name="it">位置</param>
    /// <returns></returns>
    public static bool On(float rad,Vector3 it)
    {
        Touch a = new Touch();
        if (In(rad, it,ref a))
        {
            // Ended and Canceled touches are left out, so a touch lifted this frame no longer
            // counts as held.
            if(a.phase==TouchPhase.Stationary|| a.phase == TouchPhase.Moved|| a.phase==TouchPhase.Began)
            {

                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 选择相应的圆形区域，判断是否相应On情况，返回相应的触摸
    /// </summary>
    /// <param name="rad">半径</param>
    /// <param name="it">位置</param>
    /// <returns>返回相应的触摸区域</returns>
    public static Touch OfOn(float rad, Vector3 it)
    {
        Touch a = new Touch();
        // On a miss, or when the first hit is ending, a default Touch is returned, as in the other
        // Of methods.
        if (In(rad, it, ref a))
        {
            if (a.phase == TouchPhase.Stationary || a.phase == TouchPhase.Moved || a.phase == TouchPhase.Began)
            {
                return a;
            }
        }
        return new Touch();
    }
    /// <summary>
    /// 选择相应的矩形区域，判断是否相应On情况,返回相应的触摸
    /// </summary>
    /// <param name="x,y">矩形区域长宽的一半</param>
    /// <param name="it">矩形中心位置</param>
    /// <returns></returns>
    public static Touch OfOn(float x,float y, Vector3 it)
    {
        Touch a = new Touch();
        if (At(x, y, it,ref a))
        {
            if (a.phase == TouchPhase.Stationary || a.phase == TouchPhase.Moved || a.phase == TouchPhase.Began)
            {
                return a;
            }
        }
        return new Touch();
    }

    /// <summary>
    /// 选择相应的矩形区域，判断是否相应On情况
    /// </summary>
    /// <param name="x,y">矩形区域长宽的一半</param>
    /// <param name="it">矩形中心位置</param>
    /// <returns></returns>
    public static bool On(float x, float y, Vector3 it)
    {
        Touch a = new Touch();
        if (At(x,y, it,ref a))
        {
            if (a.phase == TouchPhase.Stationary || a.phase == TouchPhase.Moved || a.phase == TouchPhase.Began)
            {

                return true;
            }
        }

        return false;
    }

}
//这个脚本主要是做位置转换的
/************
该版本有如下转换
	
								|Re	//reset重置，对转换的东西赋与特定的值，如Re.Vector3("x",0,v)，就是把v的x坐标变为0
								|Plus//Plus加法，对转换的东西特定的值相加，如Plus.Vector3("x",1,v),就是把v的x坐标加1
								|Xwith//Xwith..with乘法，
													分三种，
														一：只转换某坐标，如Xwith.Vector3("x",10,v)，就是把v的x坐标变为原来坐标的十倍
														二：x和y坐标乘同一个值，如Xwith.Vector3(10,v),得到(v.x*10,v.y*10,v.z)
														三：x和y坐标分别相乘，如Xwith.Vector3(10,0.5f,v),得到(v.x*10,v.y*0.5f,v.z)
								|Rad//获取向量角度

*************/
public static class Re
{
    /// <summary>
    /// Accepts "x", "y" or "z" in either case; any other string returns V unchanged.
    /// Re.Vector3("y", 5, (1,2,3)) gives (1,5,3).
    /// </summary>
    public static Vector3 Vector3(string str, float a, Vector3 V)
    {
        if (str == "x" || str == "X")
        {
            V = new Vector3(a, V.y, V.z);
        }
        else if (str == "y" || str == "Y")
        {
            V = new Vector3(V.x, a, V.z);
        }
        else if (str == "z" || str == "Z")
        {
            V = new Vector3(V.x, V.y, a);
        }
        return V;
    }

    /// <summary>
    /// Writes the result back through V and returns true in every case, even for an unknown axis
    /// letter.
    /// </summary>
    public static bool Vector3(string str, float a, ref Vector3 V)
    {
        if (str == "x" || str == "X")
        {
            V = new Vector3(a, V.y, V.z);
        }
        else if (str == "y" || str == "Y")
        {
            V = new Vector3(V.x, a, V.z);
        }
        else if (str == "z" || str == "Z")
        {
            V = new Vector3(V.x, V.y, a);
        }
        return true;
    }

}
public static class Plus
{
    /// <summary>
    /// Plus.Vector3("x", 1, (1,2,3)) gives (2,2,3); an unknown axis letter leaves V unchanged.
    /// </summary>
    public static Vector3 Vector3(string str, float a, Vector3 V)
    {
        if (str == "x" || str == "X")
        {
            V = new Vector3(a + V.x, V.y, V.z);
        }
        else if (str == "y" || str == "Y")
        {
            V = new Vector3(V.x, a + V.y, V.z);
        }
        else if (str == "z" || str == "Z")
        {
            V = new Vector3(V.x, V.y, a + V.z);
        }
        return V;
    }
}

public static class Xwith
{
    /// <summary>
    /// Xwith.Vector3("z", 10, (1,2,3)) gives (1,2,30).
    /// </summary>
    public static Vector3 Vector3(string str, float a, Vector3 V)
    {
        if (str == "x" || str == "X")
        {
            V = new Vector3(a * V.x, V.y, V.z);
        }
        else if (str == "y" || str == "Y")
        {
            V = new Vector3(V.x, a * V.y, V.z);
        }
        else if (str == "z" || str == "Z")
        {
            V = new Vector3(V.x, V.y, a * V.z);
        }
        return V;
    }

    /// <summary>
    /// Scales x and y together and leaves z: Xwith.Vector3(10, (1,2,3)) gives (10,20,3).
    /// </summary>
    public static Vector3 Vector3(float a, Vector3 v)
    {
        return new Vector3(v.x * a, v.y * a, v.z);
    }

    /// <summary>
    /// Xwith.Vector3(10, 0.5f, (4,6,8)) gives (40,3,8).
    /// </summary>
    public static Vector3 Vector3(float a, float b, Vector3 v)
    {
        return new Vector3(v.x * a, v.y * b, v.z);
    }
    
}
public static class Rad
{
    /// <summary>
    /// Multiplying by this turns the radians from Mathf.Atan2 into degrees.
    /// </summary>
    public static float t180chupie=57.29578f;
    public static float Vector(Vector2 o,Vector2 end)
    {
        // Angle of end as seen from o, in degrees from -180 to 180; o (0,0) and end (0,1) give 90.
        // The Vector3 overload ignores z.
        return Mathf.Atan2(end.y - o.y, end.x - o.x)*t180chupie;
    }
    public static float Vector(Vector3 o, Vector3 end)
    {
        return Mathf.Atan2(end.y - o.y, end.x - o.x) * t180chupie;
    }
}
public static class To
{
    public static float Radius(Vector3 o, Vector3 to)//返回o和to两点的距离
    {
        // Distance in the xy plane only; the z of any Vector3 argument is ignored. (0,0) to (3,4)
        // gives 5.
        return Mathf.Sqrt((to.x - o.x) * (to.x - o.x) + (to.y - o.y) * (to.y - o.y));
    }
    public static float Radius(Vector2 o, Vector2 to)//返回o和to两点的距离
    {
        return Mathf.Sqrt((to.x - o.x) * (to.x - o.x) + (to.y - o.y) * (to.y - o.y));
    }
    public static float Radius(Vector3 o, Vector2 to)//返回o和to两点的距离
    {
        return Mathf.Sqrt((to.x - o.x) * (to.x - o.x) + (to.y - o.y) * (to.y - o.y));
    }
    public static float Radius(Vector2 o, Vector3 to)//返回o和to两点的距离
    {
        return Mathf.Sqrt((to.x - o.x) * (to.x - o.x) + (to.y - o.y) * (to.y - o.y));
    }

    /// <summary>
    /// 改变数组的长度
    /// </summary>
    /// <typeparam name="T">数组类型</typeparam>
    /// <param name="array">被改变的数组（传址）</param>
    /// <param name="l">变成的数组长度</param>
    public static void ChangeArryLengh<T>(ref T[]array,int l )
    {
        // A null array is created at length l, with nothing copied.
        if (array == null)
        {
            array = new T[l];
        }
        else
        {
            if (array.Length == l)
            {
                return;
            }
            else
            {
                // Only growth copies: length 3 grown to 5 keeps items 0 to 2 and leaves 3 and 4 at
                // their default. A smaller l leaves the array untouched.
                if (array.Length < l)
                {
                    T[] arry = new T[l];
                    for (int i = 0; i < arry.Length; i++)
                    {
                        if (i >= array.Length)
                            break;
                        arry[i] = array[i];
                    }
                    array = arry;

                }
            }
        }
    }


    public static Vector2 PosChangeWithRadius(Vector2 old,float newRadius)
    {
        // Keeps the xy length of old and replaces its direction with the angle newRadius in
        // degrees. Old (3,4) with 90 gives length 5 times about (0,1), which is about (0,5).
        float oldRadius = Mathf.Sqrt(old.x * old.x + old.y * old.y);

        return TranslateRotation2(newRadius) * oldRadius;
    }

    public static Vector3 PosChangeWithRadius(Vector3 old, float newRadius)
    {
        // Uses the fast conversion, which does not wrap the angle, and the result's z is 0.
        float oldRadius = Mathf.Sqrt(old.x * old.x + old.y * old.y);

        return TranslateRotation3_fast(newRadius) * oldRadius;
    }

    public static Vector3 Rotation(Vector3 TranslateRotation)
    {
        // Atan2 gives radians here, and the value goes into z without conversion to degrees.
        float rad = Mathf.Atan2(TranslateRotation.y, TranslateRotation.x);
        return new Vector3(0, 0, rad);
    }

    public static Vector3 Rotation(float Radius)
    {
        return new Vector3(0, 0, Radius - 90);
    }

    /// <summary>
    /// Degrees are multiplied by this before Mathf.Tan, which takes radians.
    /// </summary>
    static float pie除180 = 0.017453292f;

    public static Vector3 TranslateRotation3_fast(float rad)
    {
        //将角度转换为tan的值
        float tan = Mathf.Tan(rad * pie除180);
        //利用tan求出角的cos值
        float cos;
        // Getting cos from tan through 1/sqrt(1+tan²) loses the sign, so the sign is set from the
        // half-plane rad falls in. With no wrapping, this holds only for rad between -180 and 180.
        // Example: 120 gives tan -1.732, |cos| 0.5, cos -0.5 and sin 0.866.
        if (rad < -90 || rad > 90)
            cos = -Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));
        else
            cos = Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));
        //利用tan可以求出角的sin值是cos值的多少倍
        float sin;
        if (rad < 0)
            sin = -Mathf.Abs(tan * cos);
        else
            sin = Mathf.Abs(tan * cos);
        //有了cos和sin可以用cos做x的，sin做y的值

        return new Vector3(cos, sin, 0);
    }
    public static Vector3 TranslateRotation3_s(float rad)
    {
        // Wraps rad into -180 to 180 first so the sign rules below hold for any angle; 300 becomes
        // -60 and yields (0.5, -0.866).
        while (rad > 180)
        {
            rad -= 360;
        }
        while (rad < -180)
        {
            rad += 360;
        }
        //将角度转换为tan的值
        float tan = Mathf.Tan(rad * pie除180);


        //利用tan求出角的cos值
        float cos = Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));


        //利用tan可以求出角的sin值是cos值的多少倍
        float sin = Mathf.Abs(tan * cos);
        if (rad < 0)
            sin = -sin;
        //有了cos和sin可以用cos做x的，sin做y的值
        if (rad < -90 || rad > 90)
            cos = -cos;
        return new Vector3(cos, sin, 0);
    }

    /// <summary>
    /// 把角度转换为Vector2的形式
    /// </summary>
    /// <param name="rad"></param>
    /// <returns></returns>
    public static Vector2 TranslateRotation2(float rad)
    {
        // Uses the same wrapping and sign rules as TranslateRotation3_s, returned as a Vector2.
        while (rad > 180)
        {
            rad -= 360;
        }
        while (rad < -180)
        {
            rad += 360;
        }
        //将角度转换为tan的值
        float tan = Mathf.Tan(rad * pie除180);


        //利用tan求出角的cos值
        float cos = Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));


        //利用tan可以求出角的sin值是cos值的多少倍
        float sin = Mathf.Abs(tan * cos);
        if (rad < 0)
            sin = -sin;
        //有了cos和sin可以用cos做x的，sin做y的值
        if (rad < -90 || rad > 90)
            cos = -cos;
        return new Vector2(cos, sin);
    }
	
	    /// <summary>
    /// 把角度转换为Vector2的形式
    /// </summary>
    /// <param name="rad"></param>
    /// <returns></returns>
    public static Vector2 TranslateRotation2_fast(float rad)
    {
        //将角度转换为tan的值
        float tan = Mathf.Tan(rad * pie除180);
        //利用tan求出角的cos值
        float cos;
        // Same as TranslateRotation3_fast without z, so rad must already lie between -180 and 180.
        if (rad < -90 || rad > 90)
            cos = -Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));
        else
            cos = Mathf.Abs(1 / Mathf.Sqrt(1 + Mathf.Pow(tan, 2)));
        //利用tan可以求出角的sin值是cos值的多少倍
        float sin;
        if (rad < 0)
            sin = -Mathf.Abs(tan * cos);
        else
            sin = Mathf.Abs(tan * cos);
        //有了cos和sin可以用cos做x的，sin做y的值

        return new Vector2(cos, sin);
    }

    /// <summary>
    /// 基准角度，用于把第一相的1高变为零，第二相的零高变为一， 返回一个数值的高度
    /// </summary>
    /// <param name="BaseRad">基准角</param>
    /// <param name="rad">圆心</param>
    /// <returns></returns>
    public static Vector2 To3endRotation(float rad, float BaseRad = 0)
    {

        // Raising Rad to at least a non-negative BaseRad adds whole turns of 360, which are
        // multiples of 120, so Rad % 120 is taken on a non-negative value.
        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < BaseRad)
        {
            Rad += 360;
        }
        // fdr runs from 60 at multiples of 120 down to 0 midway between them, so high falls from 1
        // to 0.5. Example: rad 60 gives fdr 0, high 0.5, and a result of (0.5,0.866)*0.5 =
        // (0.25,0.433).
        float fdr =  Mathf.Abs(60 - Rad % 120);
        float high = (fdr / 60) * (fdr / 60) * 0.5f + 0.5f;//只取一半的二次函数
        
        return TranslateRotation2(rad) * high;
    }

    /// <summary>
    /// 三角形移动模块
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To三角形Rotation_Bex(float rad, float BaseRad = 0)
    {

        // The Bex methods share one shape. rad is raised by 360s until it is non-negative, BaseRad
        // (also made non-negative) is added as an offset, and a squared distance from the middle
        // of each period maps the angle to a factor that is 1 at period starts. Example: rad -30
        // with BaseRad 0 gives Rad 330, 330 % 120 = 90, (30/60)² = 0.25, and a result of 0.625.
        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        return Mathf.Pow(Mathf.Abs(60 - Rad % 120) / 60,2)* 0.5f + 0.5f;
    }
    /// <summary>
    /// 三角形移动模块
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To缓和三角形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // Same 120-degree period, with a range of 0.75 to 1.
        return Mathf.Pow(Mathf.Abs(60 - Rad % 120) / 60, 2) * 0.25f + 0.75f;
    }
    /// <summary>
    /// 两边极速移动模块，中间停一下，反而有种静止的感觉
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To两边减速Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 180-degree period: 0.5 at 90 and 270, and 1 at 0 and 180.
        return Mathf.Pow(Mathf.Abs(90 - Rad % 180) / 90, 2) * 0.5f + 0.5f;
    }
    /// <summary>
    /// 四边形移动算法
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To四边形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 90-degree period, from 1 at multiples of 90 down to 0.707 at 45.
        return Mathf.Pow(Mathf.Abs(45 - Rad % 90) / 45, 2) * 0.293f + 0.707f;
    }
    /// <summary>
    /// 四角形移动算法
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To四角形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 90-degree period, with a range of 0.5 to 1.
        return Mathf.Pow(Mathf.Abs(45 - Rad % 90) / 45, 2) * 0.5f + 0.5f;
    }
    /// <summary>
    /// 五角形移动算法
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To五角形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 72-degree period, with a range of 0.5 to 1 and the lowest value at 36.
        return Mathf.Pow(Mathf.Abs(36 - Rad % 72) / 36, 2) * 0.5f + 0.5f;

    }
    /// <summary>
    /// 五边形移动算法
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To五边形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 72-degree period, with the lowest value 0.809 at 36.
        return Mathf.Pow(Mathf.Abs(36 - Rad % 72) / 36, 2) * 0.191f + 0.809f;

    }
     /// <summary>
     /// 六边形移动算法
     /// </summary>
     /// <param name="rad">圆心</param>
     /// <param name="BaseRad">基准角</param>
     /// <returns></returns>
    public static float To六边形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 60-degree period, with the lowest value 0.866 at 30.
        return Mathf.Pow(Mathf.Abs(30 - Rad % 60) / 30, 2) * 0.134f + 0.866f;

    }
    /// <summary>
    /// 六角形移动算法
    /// </summary>
    /// <param name="rad">圆心</param>
    /// <param name="BaseRad">基准角</param>
    /// <returns></returns>
    public static float To六角形Rotation_Bex(float rad, float BaseRad = 0)
    {

        float Rad = rad;
        while (BaseRad < 0)
        {
            BaseRad += 360;
        }
        while (Rad < 0)
        {
            Rad += 360;
        }
        Rad += BaseRad;
        // 60-degree period, with a range of 0.5 to 1.
        return Mathf.Pow(Mathf.Abs(30 - Rad % 60) / 30, 2) * 0.5f + 0.5f;
    }
}
