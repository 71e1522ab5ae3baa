/*
 * Moves one pooled bullet in a straight line along its angle Radius. It can optionally accelerate,
 * switches speed and colour once at ChangeTime, and holds reduced damage until DamegePlusTime.
 * Init places it relative to a spawning ZidanClass, then reparents it under GlobalTool.ShootList.
 * Update returns it to the Things pool when Range.close is set or when Test finds it out of range
 * through Is.OutofrangeZidan.
 */
using UnityEngine;
using static Global;
using System;

public class Zidan : MonoBehaviour
{
    public int Type;
    public Vector3 oldscal;

    public bool SpeedPlus;
    public float speedPlus = 0;
    public Color oldcolor;

    //弹幕忍耐性展示
    public bool DamegeDuce;
    public float DamegePlusTime;
    public float DamegeDuce_1s;

    //可变向
    public bool selfChange;
    public float ChangeTime;
    public float NewSpeed;
    public Color newcolor;
    [NonSerialized]
    public bool Changeed;

    public float oldDamege;

    public float Speed = 0;
    public float Radius = 0;
    public float Damege = 0;
    public float ThisTime = 0;

    float begintime;

    public float 穿透几率;
    Vector2 Rotation;
    public void Awake()
    {
        oldcolor = GetComponent<SpriteRenderer>().color;
    }
    /// <summary>
    /// The transform is parented first so that lpos is read in the spawner's local space. It is
    /// then detached, keeping the resulting world position, before the scaling and the fixed ZidanZ
    /// depth are applied.
    /// </summary>
    public void Init(Transform par, Vector3 lpos, Vector3 scal, float damege, float speed, float radius)
    {
        gameObject.layer = 9;
        begintime = TimeOut.Time;
        ThisTime = 0;
        Changeed = false;
        oldscal = scal;
        oldDamege = damege;
        Speed = speed;
        Radius = radius;
        GetComponent<SpriteRenderer>().color = oldcolor;
        transform.SetParent(par);
        transform.localPosition = new Vector3(lpos.x, lpos.y, 0);
        transform.parent = null;
        transform.localScale = new Vector3(oldscal.x * BexX_Y, oldscal.y * BexX_Y, oldscal.z);
        transform.position = new Vector3(transform.position.x, transform.position.y, ZidanZ);
        transform.SetParent(GlobalTool.ShootList);
    }
    void Update()
    {
        if (Range.close)
        {
            Things.Save(gameObject);
            return;
        }
        if (!TimeOut.run)
        {
            return;
        }
        // Angle wrapping and the off-screen check run only when ThisTime falls in the first
        // frame of each 0.2 s window.
        if (ThisTime % 0.2f <= Updatetime)
        {
            Test();
        }
        // Change runs at most once per Init, because it sets Changeed and only Init clears it.
        if (selfChange && !Changeed && ThisTime > ChangeTime)
        {
            Change();
        }
        if (DamegeDuce)
        {
            // For example, oldDamege 10 and DamegeDuce_1s 0.5 give damage 5 until ThisTime passes
            // DamegePlusTime, and 10 after that.
            if (ThisTime > DamegePlusTime)
            {
                Damege = oldDamege;
            }
            else
            {
                Damege = oldDamege * DamegeDuce_1s;
            }
        }
        else
        {
            Damege = oldDamege;
        }
        if (SpeedPlus)
        {
            Speed += speedPlus*Updatetime;
        }
        // ThisTime is updated after the checks above, so those checks see the value from the
        // previous frame.
        ThisTime = TimeOut.Time - begintime;

        Rotation = To.TranslateRotation2(Radius);
        transform.position +=
            (Vector3)(Speed * Rotation
            * BexX_Y
            * Fix
            * Global.FixeUpdate);

        transform.rotation = new Quaternion { eulerAngles = To.Rotation(Radius) };
    }

    public void Change()
    {
        Speed = NewSpeed;
        Changeed = true;
        GetComponent<SpriteRenderer>().color = newcolor;
    }

    public void Test()
    {

        // Keeps Radius within [-180, 180]: 370 becomes 10 and -200 becomes 160.
        while (Radius > 180)
        {
            Radius -= 360;
        }
        while (Radius < -180)
        {
            Radius += 360;
        }
        if (Is.OutofrangeZidan(transform.position))
        {
            Things.Save(gameObject);
        }
    }
}
