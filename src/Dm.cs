/*
 * Moves one pooled bullet. Init copies its movement settings from the Base prefab's Dm, places it
 * relative to father, moves it under GlobalTool.DmList and arms it by setting Save. FixedUpdate
 * then advances ThisTime and moves the bullet along _Flag_ each step according to 类型; the speed
 * and angle cases apply their change and then fall through to the 普通 move. Destery returns the
 * object to the Things pool under Base.name and removes it from its DmClass list. Destery is
 * reached from the range checks, from the 不活动 case, or from the static GlobalDestery event that
 * testandDestrey fires, while helpers such as Dm_pause and Dm_GoBack steer the bullet by writing
 * 类型 and _Flag_.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Dm : MonoBehaviour
{
    public DmClass baseclass;
    public GameObject Base;
    public Tage 类型;
    public float Scals = 1;
    public bool RotationDisplay = false;
    public float BaseFlag = 0;
    public float _Flag_ = 0;
    public float _Speed_ = 0;
    public float SpeedPlus;
    public float SpeedMin;
    public float FlagPlus;
    public float FlagPlusRandom;
    public bool SelfDm = false;
    public bool Save;
    public float ThisTime = 0;
    public bool EffectUse;
    public GameObject effectthings;
    /// <summary>
    /// Except for _Speed_ and, when SelfDm is off, _Flag_, every setting comes from Base's Dm, so
    /// Base must carry one. FlagPlus gets a fresh random offset from FlagPlusRandom on each spawn.
    /// </summary>
    public void Init(GameObject Baset, GameObject father, Vector2 Lpos,
        float Flag, float Speed, DmClass dmClass)
    {
        baseclass = dmClass;
        Base = Baset;
        ThisTime = 0;
        GetComponent<Dm>()._Speed_ = Speed;
        类型 = Base.GetComponent<Dm>().类型;
        Scals = Base.GetComponent<Dm>().Scals;
        SpeedPlus = Base.GetComponent<Dm>().SpeedPlus;
        SpeedMin = Base.GetComponent<Dm>().SpeedMin;
        FlagPlusRandom = Base.GetComponent<Dm>().FlagPlusRandom;
        FlagPlus = Base.GetComponent<Dm>().FlagPlus + RandomRange.Float_(FlagPlusRandom);
        BaseFlag = Base.GetComponent<Dm>().BaseFlag;
        SelfDm = Base.GetComponent<Dm>().SelfDm;
        RotationDisplay = Base.GetComponent<Dm>().RotationDisplay;
        EffectUse = Base.GetComponent<Dm>().EffectUse;
        // The bullet is put under father first so that Lpos is relative to it. The later SetParent
        // to DmList keeps the world position, so that placement survives.
        transform.SetParent(father.transform);
        transform.localPosition = new Vector2(Lpos.x, Lpos.y);
        if (SelfDm)
        {
            // This aims from the world position set just above, so it has to follow that line.
            GetComponent<Dm>()._Flag_ = Rad.Vector(transform.position, Self.postation);
        }
        else
        {
            GetComponent<Dm>()._Flag_ = Flag;
        }
        // The bullet subscribes before the early exit below, so the Destery there unsubscribes it
        // again.
        GlobalDestery += Globaldestery;
        // Bullets that are spawned while clearing, hidden or out of range are pooled at once;
        // during a clear Destery also drops their pickups.
        if (Range.close || Range.Dmhide || Range.DmClear || Is.OutofrangeDm(transform.position))
        {
            Destery();
            return;
        }
        if (RotationDisplay)
        {
            transform.localRotation = new Quaternion { eulerAngles = To.Rotation(Flag + BaseFlag) };
        }
        // The Flag parameter is used here rather than _Flag_, so a SelfDm bullet starts rotated to
        // the passed angle.
        transform.SetParent(GlobalTool.DmList);
        transform.localScale = Base.transform.localScale * Scals * Global.BexX_Y;
        if (GetComponent<Dm_GoBack>() != null)
        {
            GetComponent<Dm_GoBack>().tan = true;
        }
        if (EffectUse)
        {
            effectthings = Base.GetComponent<Dm>().effectthings;
            Effect.AddEffect(effectthings, transform.position);
            Effect.SummonDm(Effect.summondm);
            EffectUse = false;
        }
        // Save is set last, so FixedUpdate does nothing until Init has finished; Destery clears it
        // again so a pooled copy stays idle.
        Save = true;
        transform.position = new Vector3(transform.position.x, transform.position.y, Global.DmZ);
    }
    public delegate void nor();
    public static event nor GlobalDestery;
    /// <summary>
    /// This pools every bullet that is currently subscribed, because each one's Globaldestery calls
    /// Destery.
    /// </summary>
    public static void testandDestrey()
    {
        GlobalDestery?.Invoke();
    }
    public void Globaldestery()
    {
        Destery();
    }
    void FixedUpdate()
    {
        if (!Save) return;
        if (!TimeOut.run) return;
        ThisTime += Global.Stemptime;
        // The range check runs only when the remainder falls within one step. With a Stemptime of
        // 0.02 that is the step where ThisTime is near 0.3, 0.6 and so on, not every frame.
        if (ThisTime % 0.3f <= Global.Stemptime)
        {
            if (Test())
            {
                return;
            }
        }
        switch (类型)
        {
            default:
                break;
            case Tage.普通:
                // The sprite faces _Flag_ + BaseFlag - 90, but the move below uses _Flag_ alone,
                // so BaseFlag changes only how the bullet looks.
                transform.localRotation = new Quaternion { eulerAngles = new Vector3(0, 0, _Flag_ + BaseFlag - 90) };
                Rotation = To.TranslateRotation2_fast(_Flag_);
                transform.position += Rotation * _Speed_ * Global.BexX_Y * Global.Fix;
                break;
            case Tage.变速:
                _Speed_ += SpeedPlus * Global.Stemptime;
                // SpeedMin is only a floor, and a positive SpeedPlus keeps raising the speed.
                if (_Speed_ < SpeedMin)
                {
                    _Speed_ = SpeedMin;
                }
                goto case Tage.普通;
            case Tage.偏移:
                _Flag_ += FlagPlus * Global.Stemptime;
                goto case Tage.普通;
            case Tage.变速偏移:
                _Speed_ += SpeedPlus * Global.Stemptime;
                if (_Speed_ < SpeedMin)
                {
                    _Speed_ = SpeedMin;
                }
                _Flag_ += FlagPlus * Global.Stemptime;
                goto case Tage.普通;
            // The 暂停 case leaves the bullet where it is; Dm_pause switches 类型 into and out of it.
            case Tage.暂停:
                break;
            case Tage.不活动:
                Destery();
                break;

        }
    }
    public enum Tage
    {
        普通,
        变速,
        偏移,
        变速偏移,
        /// <summary>
        /// 暂停时无论如何相关行动都要暂停
        /// </summary>
        暂停,
        不活动,
    }
    public void Destery()
    {
        // Unsubscribing first means a later testandDestrey no longer reaches this pooled object.
        GlobalDestery -= Globaldestery;
        if (this != null)
        {
            if (Range.DmClear)
            {
                Effect.Pick_Greads_EasyGet(transform.position, 0, 10);
            }
            Save = false;
            Things.Save(gameObject, Base.name);
            if (baseclass != null)
            {
                baseclass.Dms.Remove(this);
            }
        }
    }
    public Vector3 Rotation;
    ///<summary>
    ///对象是否超限
    /// </summary>
    public bool Test()
    {
        // Wraps _Flag_ into the range from -180 to 180. For example, 400 becomes 40 and -200
        // becomes 160.
        while (_Flag_ > 180)
        {
            _Flag_ -= 360;
        }
        while (_Flag_ < -180)
        {
            _Flag_ += 360;
        }
        if (Is.OutofrangeDm(transform.position))
        {
            Destery();
            return true;
        }
        return false;
    }
}
