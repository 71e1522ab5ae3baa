/*
 * The player component. It publishes a static object and position, runs a shield timer that sets
 * 无敌 and may blink the sprite, and shows the 判断点图标 only at low speed. A hit is resolved in order:
 * ignored under the shield, absorbed by the 替身, auto-bombed, turned into a 决死 window that allows a
 * late bomb, or else a death through SelfDuce.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using static Global.Game;
using static Things;
using static To;
using static Global;
using static Effect;
using static BooB;
using UnityEngine.SceneManagement;
using static Self;
using static ZidanClass;
using static To;
using static Self;
using static Fuka;
using static UnityEngine.SceneManagement.SceneManager;
using static Global.Game.Careter;
using static Global.Game;
using static Range;
using static UnityEngine.GameObject;
using static Is;
using static Range;
using static Self;
using System;
using static Global.Stage;
public class Self : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable, so it always holds the most recently enabled Self.
    /// </summary>
    public static GameObject This;
    public static bool AutoBoob { get { return Global.Stage.AutoBoob(); } set { Global.Stage.AutoBoob(value); } }
    public gameing_button_menager manager;
    public SelfInfor self;
    public float bllmradius = 5.57f;
    
    
    public float Tzradiuss = 7f;
    public bool Save;
    public float HelpTime = 5;
    public float thisHelpTime;

    public bool 无敌;

    public boobeffect 替身;
    public SpriteRenderer SelfSprite;
    /// <summary>
    /// Refreshed in Update only while time runs. CZidan and EnemyShoot read it.
    /// </summary>
    public static Vector3 postation;
    public bool is闪烁;
    public GameObject TimePause;
    public float 决死时间=0.5f;
    public float 休息时间=10;
    public float 决死剩余时间;
    public float 休息剩余时间;
    public bool 是否决死;
    public Vector3 TimePauseOldScal;
    public GameObject 判断点图标;
    public this_effect 死亡特效;
    private void OnEnable()
    {
        This = this.gameObject;
    }
    private void Start()
    {
        gameObject.layer = 11;
        Save = true;
      
    }
    private void Update()
    {
       if(self.SelfMove.HeighSpeed)
        {
            判断点图标.SetActive(false);
        }
        else
        {
            判断点图标.SetActive(true);
        }
        #region 决死
        // This runs before the TimeOut.run check, so the window counts down even while time is
        // stopped. TimePause shrinks in proportion to the time left: it is at half scale when half
        // remains.
        if (决死剩余时间 > 0)
        {
            TimePause.transform.rotation = new Quaternion() { eulerAngles = new Vector3(TimePause.transform.rotation.eulerAngles.x, TimePause.transform.rotation.eulerAngles.y, TimePause.transform.rotation.eulerAngles.z + 10f * Global.FixeUpdate) };
            TimePause.transform.localScale = TimePauseOldScal * (决死剩余时间 / 决死时间);
            是否决死 = true;
            // The window is about to expire unused; death follows only if no shield is active.
            if (决死剩余时间 - Global.Updatetime <= 0)
            {
                是否决死 = false;
                休息剩余时间 = 休息时间;
                if(thisHelpTime <= 0)
                SelfDuce();

            }
            决死剩余时间 -= Global.Updatetime;
            
        }
        if (是否决死)
        {
            if (TimePause.activeSelf == false)
            {
                TimePause.SetActive(true);
            }
        }
        else
        {
            if(TimePause.activeSelf)
            {
                TimePause.SetActive(false);
            }
        }
        #endregion
        if (TimeOut.run == false) return;
     
        if (休息剩余时间 > 0)
        {
            休息剩余时间 -= Global.Updatetime;
        }
        postation = this.gameObject.transform.position;
        #region 护盾
        if (thisHelpTime > 0)
        {
            无敌 = true;
    
            if (is闪烁)
            {
                // With a blinking shield, the sprite is hidden for 0.05 s out of every 0.15 s.
                if (thisHelpTime % 0.15f > 0.1f)
                {
                    SelfSprite.color = new Color(1, 1, 1, 0f);
                }
                else
                {
                    SelfSprite.color = new Color(1, 1, 1, 1f);
                }
            }
            else
            {
                SelfSprite.color = new Color(1, 1, 1, 1f);
            }


            thisHelpTime -= Global.Updatetime;
        }
        else
        {
            SelfSprite.color = new Color(1, 1, 1, 1f);
            无敌 = false;
        }
        #endregion
        #region 修复Bug
        if (self.Hp <= -1)
        {
            Save = false;

        }
        #endregion
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        // Under the shield a hit does nothing at all, not even breaking the 替身.
        if (thisHelpTime > 0) return;//解决无敌不破盾问题
        if (决死剩余时间<=0)
            Effect.BeShootSelf(this.gameObject.transform.position);

        if (替身!=null)
        {
           替身.Destory();
            替身 = null;
            // A broken 替身 grants a 1 s shield.
            Help(1f);
        }
        else
        {
            if (self.Boob >= 1 && AutoBoob)
            {
                is闪烁 = false;
                self.SelfBoob.Boob();
            }
            else
            {
                // Further hits inside an open window are ignored.
                if (是否决死) return;
                // A window opens only when the rest timer is done and a bomb remains. Opening it
                // restarts the rest timer, so the next window waits 休息时间.
                if(休息剩余时间 <= 0 && self.Boob > 0)
                {
                    休息剩余时间 = 休息时间;
                    决死剩余时间 = 决死时间;
                    是否决死 = true;
                    return;
                }
                if (thisHelpTime <= 0)
                {
                    SelfDuce();
                  
                }

            }
        }
    }
    #region 护盾
    public void Help(float time)
    {
        thisHelpTime = time;
    }
    #endregion
    #region init
    public void Init()
    {
        thisHelpTime = 0;
    }
    #endregion
    public void  SelfDuce()
    {
        #region 自机损毁
        #region 自机软重置
        // Dying refills the bomb stock to 3 and starts a blinking shield of HelpTime.
        self.Boob = 3;
            Help(HelpTime);               
            is闪烁 = true;
            GameObject defult = Get(死亡特效.gameObject);
            defult.GetComponent<this_effect>().Init();
            defult.transform.position = transform.position;
        
            self.gameObject.transform.position = Range.InRange(0.5f, 0.1f, ZjZ);
        // Each of the four drops uses (Power + 1) / 8 + 1, computed before Power is reduced to
        // (Power + 1) / 2.
        Effect.Pick_Power(InRange(0.45f, 0.4f, PicZ), 0, (self.Power + 1) / 8 + 1);
            Effect.Pick_Power(InRange(0.4f, 0.36f, PicZ), 0, (self.Power + 1) / 8 + 1);
            Effect.Pick_Power(InRange(0.55f, 0.4f, PicZ), 0, (self.Power + 1) / 8 + 1);
            Effect.Pick_Power(InRange(0.6f, 0.36f, PicZ), 0, (self.Power + 1) / 8 + 1);
            self.Power = (self.Power + 1) / 2;
            Range.ClearDm(0.5f);
        #endregion
        #region 残机判定
        // Hp 0 means no lives remain. The 疮痍 menu opens unless the manager is already in 结算 or
        // 疮痍中; otherwise one life is removed.
        if (self.Hp <= 0)
            {
            if (gameing_button_menager.nowtaget != gameing_button_menager.Taget.结算 && gameing_button_menager.nowtaget != gameing_button_menager.Taget.疮痍中)
            {
                gameing_button_menager.Object.疮痍();
            }
        }
        else
        {
            --self.Hp;
        }
        
        #endregion
        #endregion
    }
}
