/*
 * Moves one laser head and builds its trailing body. Each frame the head advances along angle Flag
 * and, every UpdateLength of travel, queues a body segment taken from Bodybase. When the queue
 * exceeds MaxBodyLength, the End piece moves onto the oldest segment and that segment is returned
 * via Things.Save. Flag is integrated from a chain of rates (Flagplus1st, 2nd, 3rd).
 * FlagChange_low/heigh start a bounded turn that reverses its acceleration at half the requested
 * angle and stops once the accumulated turn stops growing. Timed turns come from the template
 * Base's Tick array, each fired once. Init must run before Update does anything, and Dm_destery
 * removes the laser from its SxClass list and releases every piece.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sx : MonoBehaviour
{
    public GameObject Base;

    public float Speed = 3;
    [Header("Information")]
    public float Flag;

    [Header("事件:  时间,低精度,期望角度")]
    public Vector3[] Tick;
    /// <summary>
    /// One flag per Tick entry, sized from Base's Tick in Init, so each event fires only once.
    /// </summary>
    public bool[] ticked;
    public GameObject Bodybase;
    public GameObject EndBase;
    public int MaxBodyLength = 40;
    public float UpdateLength = 5;
    public float Flagplus1st;
    public float Flagplus2nd;
    public float Flagplus3rd;
    /// <summary>
    /// addflag accumulates the angle turned since the last FlagChange call, addflagmax holds its
    /// largest magnitude so far, and addmax is the requested turn.
    /// </summary>
    public float addflag;
    public float addflagmax;
    public float addmax;
    /// <summary>
    /// Inspector toggles used as buttons: OnValidate applies a preset turn and clears the toggle.
    /// </summary>
    [Header("set")]public bool touchLeft;
    public bool touchright;
    public bool touchrightback;
    public bool touchleftback;
    public bool 转换;
    [Space(20)] //分隔线，将所有“容器”放到下面


    private Queue<GameObject> body;
    private GameObject End;
    public bool Star = false;
    public float Thistime = 0;
    /// <summary>
    /// Distance left before the next segment; reset to 0 in Init so the first update spawns one.
    /// </summary>
    private float golong;
    private Vector3 Rotation;
    private Vector3 movement;
    public bool fix2nd;
    public bool fix3rd;
    public SxClass myclass;//保存自己的前辈，所有体文件基类
    public GameObject LastBody;
    public delegate void noret();//修正类
    /// <summary>
    /// Correction invoked once a turn passes half of addmax; set to Refix2nd or Refix3rd by the
    /// FlagChange method that started the turn.
    /// </summary>
    private noret Fix;

    public void OnValidate()
    {// 数值细分函数
        if (touchLeft)
        {
            FlagChange_low(12, 90);
            touchLeft = false;
        }
        if (touchright)
        {
            FlagChange_low(-12, 90);
            touchright = false;
        }
        if (touchleftback)
        {
            FlagChange_low(15, 180);
            touchleftback = false;
        }
        if (touchrightback)
        {
            FlagChange_low(-15, 180);
            touchrightback = false;
        }
    }

    public void Init(Transform trparents, Vector3 Lpos, GameObject Bases, float Flags, float Speeds, SxClass @class)
    {// 函数：激光初始化

        gameObject.layer = 8;//  设置层级
        myclass = @class;

        Base = Bases;
        Flag = Flags;
        Speed = Speeds;

        ticked = new bool[Bases.GetComponent<Sx>().Tick.Length];

        Flagplus1st = 0;
        Flagplus2nd = 0;
        Flagplus3rd = 0;

        EndBase = Base.GetComponent<Sx>().EndBase;  //  设置激光体结尾的Base
        Bodybase = Base.GetComponent<Sx>().Bodybase;//  设置激光体的Base
        MaxBodyLength = Base.GetComponent<Sx>().MaxBodyLength;//  设置激光体的最大长度
        UpdateLength = Base.GetComponent<Sx>().UpdateLength;//  设置激光体的生成间距
        End = Things.Get(EndBase);//  获取Base：结尾，并设置其层级
        End.gameObject.layer = 8;

        // Parenting to trparents first makes Lpos relative to it; the later SetParent to DmList
        // keeps the world position, so the laser starts at that offset but no longer follows the
        // parent.
        if(trparents != null)
        {// 初始触发
            transform.SetParent(trparents);//  设置“自己”的父亲
        }

        transform.localPosition = new Vector3(Lpos.x,Lpos.y,Global.OxZ);
        transform.SetParent(GlobalTool.DmList);//  将自己的父物体设置为 DmList
        transform.rotation = new Quaternion { eulerAngles = To.Rotation(Flag) }; //  高精度化
        transform.localScale = Base.transform.localScale * Global.BexX_Y; //  初始化大小


        End.transform.position = transform.position;
        End.transform.rotation = transform.rotation;     //  设置结尾距离

        End.transform.localScale = EndBase.transform.localScale * Global.BexX_Y;   //  设置结尾大小

        body = new Queue<GameObject>();// 初始化激光体队列

        fix2nd = false;
        fix3rd = false;

        Star = true;
        Thistime = 0;

        golong = 0;
    }

    public void Update()
    {// 更新函数
        if (!Star)
        {
            return;
        }
        if (!TimeOut.run)
        {
            return;
        }
        Thistime += Global.Updatetime;

        // Only one 360 step per frame, so Flag stays within 0..360 as long as it changes by less
        // than 360 per frame.
        if (Flag > 360)
        {
            Flag -= 360;
        }
        else if (Flag < 0)
        {
            Flag += 360;
        }
        Rotation = To.TranslateRotation3_s(Flag);
     
        movement = Rotation * Global.FixeUpdate * Speed * Global.BexX_Y;//  通过公式获取速度
        transform.position += movement;  //  通过位置移动速度法则1
        transform.rotation = new Quaternion { eulerAngles = To.Rotation(Flag) };

        // 按移动距离生成激光体，超出最大长度时移除最早的激光体

        golong-= (Global.FixeUpdate * Speed * Global.BexX_Y);//  符合协议的移动法则 -- 速度位移法则 2
        // Example: UpdateLength 5 with 3 units moved per frame makes golong go 5, 2, -1, so a
        // segment spawns every second frame.
        if (golong <= 0)
        {
            golong = UpdateLength;
            GameObject thispart = Things.Get(Bodybase);

            thispart.gameObject.layer = 8;
            thispart.transform.position = new Vector3(transform.position.x,transform.position.y,Global.Ox_Dm);
            thispart.transform.SetParent(GlobalTool.DmList);
            thispart.transform.rotation = transform.rotation;
            thispart.transform.localScale = Bodybase.transform.localScale *
                Global.BexX_Y;
            LastBody = thispart;
            body.Enqueue(thispart);
        }

        // Dropping the oldest segments caps the body length; End takes the removed segment's place
        // so the tail follows the head.
        while (body.Count > MaxBodyLength)
        {


            GameObject clear = body.Dequeue();

            End.transform.position = new Vector3(clear.transform.position.x ,clear.transform.position.y,Global.OxZ);
            End.transform.rotation = clear.transform.rotation;
            
            Things.Save(clear);
        }

        // The rates form a chain: Flagplus2nd changes the turn rate Flagplus1st, which changes
        // Flag; addflag mirrors Flag's change to measure the current turn.
        Flag += Flagplus1st * Global.Updatetime * Global.BexX_Y * Global.Fix;  //  移动公式 -- 无穷小量协议 -- 速度转动法则1
        addflag += Flagplus1st * Global.Updatetime * Global.BexX_Y * Global.Fix;  //  移动公式 -- 无穷小量协议 -- 速度转动法则1

        Flagplus1st += Flagplus2nd * Global.Updatetime * Global.BexX_Y * Global.Fix;//  通过公式获取速度 -- 无穷小量协议 -- 速度转动法则2

        Flagplus2nd += Flagplus3rd * Global.Updatetime * Global.BexX_Y * Global.Fix; //  通过公式获取速度 -- 无穷小量协议 -- 速度转动法则3


        if (转换)
        {
            // Example FlagChange_low(12, 90): Flagplus2nd 12 speeds up the turn. At |addflag| 45,
            // Refix2nd flips it to -12 once, so the turn slows symmetrically. When the rate goes
            // negative, |addflag| falls below addflagmax, and the rates are reset near 90.
            float absFlag = Mathf.Abs(addflag);
            if (absFlag >= addmax / 2)
            {// 方法1：自适应减速

                Fix?.Invoke();
            }

            if (absFlag >= addflagmax)
            { // 记录最大转角，转角回落时停止转向
                addflagmax = absFlag;
            }
            else
            {
                ResetFlag();
                转换 = false;
            }
        }


        

        if (Base.GetComponent<Sx>().Tick != null)
        {
            if (Base.GetComponent<Sx>().Tick.Length != 0)
            {
                // Runs from the last entry to the first; if several entries become due in one
                // frame, the lowest index is applied last and its turn wins.
                for (int i = Base.GetComponent<Sx>().Tick.Length - 1; i >= 0; i--)
                {
                    if (Thistime >= Base.GetComponent<Sx>().Tick[i].x && !ticked[i])
                    {
                        ticked[i] = true;
                        FlagChange_low(Base.GetComponent<Sx>().Tick[i].y, Base.GetComponent<Sx>().Tick[i].z);
                    }
                }
            }
        }



        // 消除体

        if (Is.OutofrangeDm(transform.position) )
        {// 超出范围时销毁
            // While segments remain, the head jumps back to the newest segment and MaxBodyLength
            // drops by one each out-of-range frame, so the dequeue loop trims the tail; the laser
            // is released only once no segment is left.
            if(body.Count != 0)
            {// 当体内存在，禁止销毁，更换体的位置
                if(MaxBodyLength > 0)
                {
                    MaxBodyLength --;
                }
                transform.position = LastBody.transform.position;
                return;
            }

            Dm_destery();
        }


    }

    public void Dm_destery()
    {

        // Removing this laser from the owning group's list lets SxClass.Update release the group
        // once that list empties.
        myclass.SxClasss.Remove(gameObject);

        while (body.Count != 0)
        {
            Things.Save(body.Dequeue());
        }

        Things.Save(gameObject);
        Things.Save(End);




            
    }



    public void ResetFlag()
    {
        Flagplus1st = 0;
        Flagplus2nd = 0;
        Flagplus3rd = 0;
    }

    public void Refix2nd()
    {
        if(!fix2nd)
        {

            // Negating the turn acceleration once turns speeding up into slowing down; fix2nd
            // keeps later calls in the same turn from flipping it back.
            Flagplus2nd = -Flagplus2nd;
            fix2nd = true;
        }
    }
    public void Refix3rd()
    {
        if(!fix3rd)
        {
            fix3rd = true;
            // Third-order counterpart: the rate is negated and scaled by 1.5, also only once per
            // turn.
            Flagplus3rd = -Flagplus3rd * 1.5f;
        }
    }

    public void FlagChange_low(float Fp2st,float maxRad)
    {
       
        // Starts a turn: clears all rates, sets the second-order rate to Fp2st and the limit to
        // maxRad, and selects Refix2nd as the halfway correction; maxRad is compared with absolute
        // values of addflag.
        转换 = true;
        fix2nd = false;
        Fix = Refix2nd;
         ResetFlag();
        Flagplus2nd = Fp2st;

        addflag = 0;
        addmax = maxRad;
        addflagmax = 0;
    }
    public void FlagChange_heigh(float Fp3rd, float maxRad)
    {
        // Same as FlagChange_low one order higher, with Refix3rd as the correction.
        转换 = true;
        fix3rd = false;
        Fix = Refix3rd;
        ResetFlag();
        Flagplus3rd = Fp3rd;

        addflag = 0;
        addmax = maxRad;
        addflagmax = 0;
    }

    public void GotoPlayer()
    {
        // The sign of the turn from Flag to the player's angle picks the direction; the cap is its
        // magnitude, accelerating at 4 times Speed.
        float target = Rad.Vector(transform.position, Self.postation) - Flag;
        // Example: Flag 350 and the player at 10 give -340, wrapped to 20, so FlagChange_low(Speed
        // * 4, 20) turns 20 degrees counter-clockwise.
        while (target > 180)
        {
            target -= 360;
        }
        while (target < -180)
        {
            target += 360;
        }
        if (target < 0)
        {
            FlagChange_low(-Speed * 4 ,-target);
        }
        else
        {
            FlagChange_low(Speed * 4, target);
        }
    }

}
