/*
 * Runs the player's bomb. Boob() checks the timers and the bomb stock, spends one stock and
 * cancels any 决死 window. It then picks a firing method, a shield time and an effect from the
 * character and TimeOut.HeighSpeed. FixedUpdate calls the chosen method every fixed step while
 * shoottimes counts down, keeps normal shooting disabled during that time, and ticks boobtime as
 * the cooldown. The static CantUseboob is refreshed from the current boss card. Boob uses it to
 * pick its messages, and Enemy uses it to zero bomb damage.
 */
using UnityEngine;
using static Things;
using static Global;
using static TalkManager;
using static To;
using static Effect;
using static Range;
using static Self;
using static happy;
using static UnityEngine.GameObject;
using static UnityEngine.Time;
using static ZidanClass;
using static UnityEngine.Debug;
using static Global.Game;
using static To;
using static BooB;
using static ZidanClass;
using static Enemy数量;
using static UnityEngine.Vector3;
using static Self;

public class BooB : MonoBehaviour
{
    public SelfInfor self;
    /// <summary>
    /// Follows a null-checked chain: boss enemy, its Boos component, the current card, then
    /// Fuka.cantUseboob. If any link is missing the result is false.
    /// </summary>
    public static bool CantUseBoob { get { return Enemy数量.Object.BoosEnemy != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>() != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>().now当前符 != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>().now当前符.GetComponent<Fuka>().cantUseboob; } } 
    [Header("BllM")]
    public GameObject bllmboob特效;
    public GameObject bllmboob特效2;
    public float Bllmhelptime = 5;
    public float Bllmhelptime2 = 5;
    public float ShootTime_BLLM = 4f;
    public float ShootTime_BLLM2 = 4f;
    public GameObject BllmBoob子弹高速;
    public GameObject BllmBoob子弹低速;
    [Header("TZ")]
    public GameObject TZboob特效;
    public GameObject TZboob特效2;
    public float TZhelptime = 5;
    public float TZhelptime2 = 5;
    public float ShootTime_TZ = 3.2f;
    public float ShootTime_TZ2 = 3.2f;
    public GameObject TZBoob子弹高速;
    public GameObject TZBoob子弹低速;

    /// <summary>
    /// Set by Boob to one of the four firing methods. It is null until the first bomb, and
    /// FixedUpdate calls it with ?. so a null call does nothing.
    /// </summary>
    doboob boobit;
    delegate void doboob();
    /// <summary>
    /// Seconds of bomb firing left. While this is positive, Boob refuses a new bomb and FixedUpdate
    /// keeps firing.
    /// </summary>
    float shoottimes;
    public static bool CantUseboob;
    /// <summary>
    /// Cooldown, set to the shield time minus 0.5 s. A new bomb is therefore allowed half a second
    /// before the Help shield ends; for example, Bllmhelptime 5 gives a 4.5 s cooldown.
    /// </summary>
    public float boobtime;
    public void Update()
    {
        // The test passes only when Time.time is within Global.Updatetime past a multiple of 0.3.
        // This way the component chain in CantUseBoob is evaluated about every 0.3 s instead of
        // every frame.
        if ((Time.time % 0.3) <= Global.Updatetime)
        {
            CantUseboob = CantUseBoob;
        }
    }
    public void Boob()
    {
        // A bomb is allowed while time runs, and also during the 决死 window even when TimeOut.run
        // is false.
        if (TimeOut.run == false && self.SelfTest.是否决死 == false) return;
        if (boobtime > 0)
        {
            return;
        }
        if (shoottimes > 0) return;
        // The stock is spent even when CantUseboob is set; the bomb still fires and only the
        // message differs. With no stock the method returns here.
        if (self.Boob >= 1)
        {
            self.Boob--;
            if (CantUseboob)
            {
                TalkManager.thisobj.Talk_from(self.gameObject, "技能无法造成伤害", 3);
            }
        }
        else
        {
            if (CantUseboob)
            {
                TalkManager.thisobj.Talk_from(self.gameObject, "技能不足", 3);
            }

            return;
        }
        // Bombing inside the 决死 window zeroes its countdown, so Self.Update never reaches the
        // SelfDuce call for that hit. The rest timer also restarts.
        if (self.SelfTest.是否决死)
        {
            self.SelfTest.是否决死 = false;
            self.SelfTest.决死剩余时间 = 0;
            self.SelfTest.休息剩余时间 = self.SelfTest.休息时间;
        }
        // Makes the shield granted by Help below show a steady sprite instead of blinking in
        // Self.Update.
        self.SelfTest.is闪烁 = false;
        #region boob
        switch (Game.careter)
        {
            case Game.Careter.博丽灵梦:
                {
                    // Each branch sets the cooldown, firing time, firing method, shield and effect
                    // as one set. Unsuffixed fields apply when HeighSpeed is true, and fields
                    // ending in 2 apply otherwise.
                    if (TimeOut.HeighSpeed)
                    {
                        boobtime = Bllmhelptime - 0.5f;
            
                        shoottimes = ShootTime_BLLM;

                        boobit = bllm高速;
                        Effect.EffectText_at2("[巫女]赤色杀人魔", this.gameObject, new Vector3(0, 30, 0), 30, new Color(0, 0, 0));
                        self.SelfTest.Help(Bllmhelptime);
                        Effect.UseBoobin(this.transform.position, bllmboob特效);
               
                    }
                    else
                    {
                        boobtime = Bllmhelptime2 - 0.5f;
                      
                        shoottimes = ShootTime_BLLM2;
                        boobit = bllm低速;
                        Effect.EffectText_at2("[结界]五重弹幕结界", this.gameObject, new Vector3(0, 30, 0), 30, new Color(0, 0, 1));
                        self.SelfTest.Help(Bllmhelptime2);
                        Effect.UseBoobin(this.transform.position, bllmboob特效2);
                  
                    }
                    break;
                }
            case Game.Careter.比那名居天子:
                {
                    if (TimeOut.HeighSpeed)
                    {
                        boobtime = TZhelptime - 0.5f;
                      
                        shoottimes = ShootTime_TZ;
                        boobit = tz高速;
                        self.SelfTest.Help(TZhelptime);
                        Effect.UseBoobin(this.transform.position, TZboob特效);

                    }
                    else
                    {
                        boobtime = TZhelptime2 - 0.5f;
                       
                        shoottimes = ShootTime_TZ2;
                        boobit = tz低速;
                        self.SelfTest.Help(TZhelptime2);
                        Effect.UseBoobin(this.transform.position, TZboob特效2);

                    }
                    break;
                }
            default:
                break;
        }
        Range.PickGetPoint(0.2f);
        #endregion
    }

    #region dm-gread-clear
    public static void ClearDm_gread(float times)
    {
        // Clearing is skipped while the current card has StandeFuka set; otherwise the time is
        // passed on to Range.ClearDm_GetGread.
        if (Enemy数量.Object.BoosEnemy != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>() != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>().now当前符 != null && Enemy数量.Object.BoosEnemy.GetComponent<Boos>().now当前符.GetComponent<Fuka>().StandeFuka) return;
        Range.ClearDm_GetGread(times);
    }
    #endregion
    public void FixedUpdate()
    {
        // When time stops, firing and the cooldown both pause.
        if (TimeOut.run == false) return;
        if (shoottimes > 0)
        {
            shoottimes -= Global.Stemptime;
            boobit?.Invoke();
            // This component sets CanShoot on every running fixed step: false during bomb firing
            // and true otherwise.
            self.SelfShooting.CanShoot = false;
        }
        else
        {
            self.SelfShooting.CanShoot = true;
        }
        if (boobtime > 0)
        {
            boobtime -= Global.Stemptime;
        }
    }

    #region boobs
    /// <summary>
    /// Shot countdown shared by all four firing methods. It carries its value over from one bomb to
    /// the next.
    /// </summary>
    float time;
    public void bllm高速()
    {
        BoobShoot(BllmBoob子弹高速);
    }

    /// <summary>
    /// Fires one bomb bullet of the given prefab every 0.05 s of fixed time, straight up at 90
    /// degrees.
    /// </summary>
    void BoobShoot(GameObject 子弹)
    {
        // A firing step resets the countdown without subtracting from it. With Stemptime 0.02 the
        // countdown runs 0.05 → 0.03 → 0.01 → -0.01, so a bullet fires every fourth step.
        if (time <= 0)
        {
            time = 0.05f;
            GameObject obj = Get(子弹);
            obj.GetComponent<ZidanClass>().ThisRadius = 90;
            obj.GetComponent<ZidanClass>().gameObject.transform.position = this.transform.position;
            obj.GetComponent<ZidanClass>().Init(1, this.transform.position);
        }
        else
        {
            time -= Global.Stemptime;
        }
    }

    public void bllm低速()
    {
        BoobShoot(BllmBoob子弹低速);
    }
    public void tz高速()
    {
        BoobShoot(TZBoob子弹高速);
    }
    public void tz低速()
    {
        BoobShoot(TZBoob子弹低速);
    }
    #endregion
    #region init
    /// <summary>
    /// Only the cooldown is reset; shoottimes, boobit and the shot countdown keep their values.
    /// </summary>
    public void Init()
    {
        boobtime = 0;
    }
    #endregion
}
