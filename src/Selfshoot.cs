/*
 * Fires the player's shots. Start picks one selector routine from the character and
 * Careter_Shootingtages. On each physics step that routine points NowShooting at the high- or
 * low-speed pattern, and that pattern's ShootStyle decides when to spawn. AddTime is passed by
 * reference so ShootStyle can reset it on each shot. Shoot sets IsDownShotting, and
 * SelfInfor.Power sets the level.
 */
using UnityEngine;
using static Global;

public class Selfshoot : MonoBehaviour
{
    public SelfInfor self;
    public int ShootLevel = 0;
    public bool HeighSpeed;
    [Header("博丽灵梦A")]
    public GameObject heighspeed_mA;
    public GameObject slowspeed_mA;
    [Header("博丽灵梦B")]
    public GameObject heighspeed_mB;
    public GameObject slowspeed_mB;
    [Header("天子A")]
    public GameObject heighspeed_tA;
    public GameObject slowspeed_tA;
    [Header("天子B")]
    public GameObject heighspeed_tB;
    public GameObject slowspeed_tB;
    public bool IsDownShotting;
    public bool CanShoot = true;
    public GameObject NowShooting;
    float AddTime;
    public delegate void updates();
    public updates fixedupdates;
    void Start()
    {
        AddTime = 0;
        switch (Global.Game.careter)
        {
            case Global.Game.Careter.博丽灵梦:
                switch (Global.Game.Careter_Shootingtages)
                {
                    case 0:
                        fixedupdates = BllmAUpdate;
                        break;
                    case 1:
                        fixedupdates = BllmBUpdate;
                        break;
                    // Stage 2, any other stage value, and any character not listed leave
                    // fixedupdates null, so FixedUpdate never shoots.
                    case 2:
                        break;
                    default:
                        break;
                }
                break;
            case Global.Game.Careter.比那名居天子:
                switch (Global.Game.Careter_Shootingtages)
                {
                    case 0:
                        fixedupdates = TzAUpdate;
                        break;
                    case 1:
                        fixedupdates = TzBUpdate;
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
                break;
        }
    }
    void FixedUpdate()
    {
        if (!TimeOut.run)
        {
            return;
        }
        if (fixedupdates == null) return;
        // AddTime keeps growing while the button is up, so the first shot after a press fires as
        // soon as ShootStyle's interval has passed.
        AddTime += Stemptime;
        HeighSpeed = self.SelfMove.HeighSpeed;
        // True only in the first step of each 0.3 s window, so the level is refreshed about three
        // times a second rather than on every step.
        if (Time.time % 0.3f <= Stemptime)
        {
            Test();
        }
        if (IsDownShotting && CanShoot)
        {
            fixedupdates();


            if (NowShooting != null)
            {
                NowShooting.GetComponent<ShootStyle>().DisplayInUpdate(ref AddTime, ShootLevel, transform.position);
            }
        }

    }


    void Test()
    {
        // Each 25 Power adds one level: Power 60 gives 2, and 100 or more gives 4, the last index
        // of ShootStyle's five-entry arrays.
        ShootLevel = self.Power / 25;
        if (ShootLevel > 4)
        {
            ShootLevel = 4;
        }

    }

    public void BllmAUpdate()
    {
        if (HeighSpeed)
        {
            NowShooting = heighspeed_mA;
        }
        else
        {
            NowShooting = slowspeed_mA;
        }
    }

    public void BllmBUpdate()
    {
        if (HeighSpeed)
        {
            NowShooting = heighspeed_mB;
        }
        else
        {
            NowShooting = slowspeed_mB;
        }
    }

    public void TzAUpdate()
    {
        if (HeighSpeed)
        {
            NowShooting = heighspeed_tA;
        }
        else
        {
            NowShooting = slowspeed_tA;
        }
    }

    public void TzBUpdate()
    {
        if (HeighSpeed)
        {
            NowShooting = heighspeed_tB;
        }
        else
        {
            NowShooting = slowspeed_tB;
        }
    }

    /// <summary>
    /// Called from SelfInfor.重置信息. Clearing AddTime restarts the shot interval.
    /// </summary>
    public void Init()
    {
        IsDownShotting = false;
        CanShoot = true;
        AddTime = 0;
    }
}
