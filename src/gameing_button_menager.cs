/*
 * Runs the in-game UI states and buttons. ChangeTaget switches among playing, paused, 疮痍 and 结算,
 * showing only that state's window and pausing or resuming TimeOut. Start connects the RectButton
 * callbacks, loads the saved control layout or the defaults, and plays the opening effects. Update
 * handles two delayed flows: a restart that runs once retime has passed, which 重头开始 sets two
 * seconds ahead, and a scene change once NextScence is set. The scene change plays the loading
 * effect, then loads the scene after PauseEffect reports Stared. LoadScence loads at most once per
 * instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class gameing_button_menager : MonoBehaviour
{
    public enum Taget
    {
        游戏中,暂停中,疮痍中,结算
    };

    /// <summary>
    /// Nowtaget is the instance copy that shows in the inspector; nowtaget is the static one, and
    /// ChangeTaget keeps both equal.
    /// </summary>
    public Taget Nowtaget;public static Taget nowtaget;

    /// <summary>
    /// Awake sets this, so the most recently awakened instance is the one reachable through the
    /// static.
    /// </summary>
    public static gameing_button_menager Object;
    public Setting setting;
    public SelfInfor self;
    [Header("屏幕动画")]
    public this_GlobalEffect PauseEffect;
    public this_GlobalEffect StarEffect;
    public this_GlobalEffect LoadImage;
    public this_动图 Load;
    public Image imageChange;
    [Space(5)]
    public Sprite 加载中, 异变发生中;
    [Header("屏幕状态")]
    public GameObject 暂停窗口;public GameObject[] 暂停窗口子部件;
    public GameObject 结算表窗口;
    public GameObject 疮痍提示窗口;
    [Space(10)]
    public GameObject 结算表text;public texts 剩余机会text;public Button 继续按钮;public stages_text_infor[] stages_Texts;

    LoadScence loadScence = new LoadScence();
    string NextScence = null;
    bool isload;

    [Space(20)]
    public RectButton b暂停;public RectButton b暂停继续;
    public RectButton b暂停重开;public RectButton b暂停退出;
    public RectButton b满疮重开, b满疮继续, b满疮返回, b结算;
    [Space(10)]
    public RectButton  b开火,b技能, b高低速,b帮助1move;

    public float retime; public bool re;
    public void Awake()
    { Object = this; }
    public static bool isFirstPlay
    {
        get {
            if (PlayerPrefs.HasKey("isFirstPlay"))
                return true;
            return false;
        }
    }
    public void ChangeTaget(Taget taget)
    {
        nowtaget = taget;
        Nowtaget = nowtaget;
        switch (taget)
        {
            case Taget.游戏中:
                TimeOut.Continue();
                暂停窗口.SetActive(false);
                结算表窗口.SetActive(false);
                疮痍提示窗口.SetActive(false);
                break;
            case Taget.暂停中:
                TimeOut.Pause();
                暂停窗口.SetActive(true);
                结算表窗口.SetActive(false);
                疮痍提示窗口.SetActive(false);
                break;
            case Taget.疮痍中:
                TimeOut.Pause();
                暂停窗口.SetActive(false);
                结算表窗口.SetActive(false);
                疮痍提示窗口.SetActive(true);
                break;
            case Taget.结算:
                TimeOut.Pause(); 
                暂停窗口.SetActive(false);
                结算表窗口.SetActive(true);
                疮痍提示窗口.SetActive(false);
                break;
        }
    }
    public void Start()
    {
        // The frame rate is capped at 60 in 高帧率模式 and at 30 otherwise.
        if (Global.高帧率模式.Item)
            Application.targetFrameRate = 60;
        else
            Application.targetFrameRate = 30;

        ChangeTaget(Taget.游戏中);nowtaget = Taget.游戏中;
        b暂停.Do = 暂停;b暂停继续.Do = 继续游戏; b暂停重开.Do = 重头开始;b暂停退出.Do = 退出;
        b满疮重开.Do = 重头开始;b满疮继续.Do = 疮痍继续;b满疮返回.Do = 结算;b结算.Do = 结束并不保存;
        // Binding self.SelfBoob.Boob reads SelfBoob at Start, so the button stays tied to that
        // object.
        b开火.Do = 主角开火; b技能.Do = self.SelfBoob.Boob;b高低速.Do = 高低速切换;
        b帮助1move.Do = helpmovedisplay;
        Things.Reinit();
        // InitUI becomes true only after 保存存档 has run; until then the axis setting 3 and the
        // objects from 摇杆update and 方向键update are used.
        if (Setting.InitUI.Item)
        {
            setting.读取存档();
        }
        else
        {
            Global.Setting.YaoGan轴设定 = 3;
            Global.Setting.UpdateCtrl(摇杆update.obj, 方向键update.obj);
        }
        PauseEffect.gameObject.SetActive(true);
        LoadImage.gameObject.SetActive(true);
        StarEffect.gameObject.SetActive(true);
        StarEffect.Replay_Star();
        Load.gameObject.transform.localPosition = new Vector3(-360, 4.5f, 0);
        imageChange.sprite = 异变发生中;
        LoadImage.Replay_End();
    }

    public void Update()
    {
        // A retime of 0 means no restart is pending; otherwise it is a Time.time deadline.
        if (retime!=0&& retime < Time.time)
        {
            re = true;
            retime = 0;
        }
        // The restart resumes play, hides the windows, plays the effects, clears all things,
        // restarts the clock and starts the stage again with the stored stage, difficulty and
        // character. re is then cleared so this block runs only once.
        if (re)
        {
            继续游戏();
            疮痍提示窗口.SetActive(false);
            PauseEffect.Replay_End();
            LoadImage.Replay_End();
            StarEffect.Replay_Star();
            Effect.End_ClearAllThings();
            结算表窗口.SetActive(false);
            疮痍提示窗口.SetActive(false);
            TimeOut.ReStarTimeClock();
            Global.Game.NewStage(Global.Game.StageP, Global.Game.StageDiffcult, Global.Game.careter,Global.Game.Careter_Shootingtages);
            self.重置信息();
            re = false;
        }
        // isload makes sure the loading effect starts only once, even though NextScence stays set.
        if (!isload && NextScence != null)
        {
            isload = true;
            PauseEffect.Replay_Star();
            Load.gameObject.transform.localPosition = new Vector3(-200, 0, 0);
            LoadImage.Star_oldpos[1] = new Vector2(-21.5f, 0);
            LoadImage.Star_oldwidandhei[1] = new Vector2(300, 80);
            imageChange.sprite = 加载中;
            LoadImage.Replay_Star();
        }  
        // Load is called on every frame from here on, but LoadScence acts only on its first call.
        if (isload && PauseEffect.Stared)
        {
            loadScence.Load(NextScence);
        }
        if (LoadImage.Work)
            Load.begin = true;
        else
            Load.begin=false;
    }

    private void UpdateStageText()
    {
        self.SaveSelfInfor_4();
        for (int i = 0; i < stages_Texts.Length; i++)
        {
            stages_Texts[i].UpdateShow();
        }
    }
    public void 暂停()
    {
        // Pausing works only from the playing state, so it cannot replace the 疮痍 or 结算 windows.
        if(Nowtaget!=Taget.游戏中) return;
        ChangeTaget(Taget.暂停中);
        // Tints the pause window's child parts black at 70% alpha.
        ImageOf.set_GameObjectColor(ref 暂停窗口子部件, new Color(0, 0, 0,0.7f));
        UpdateStageText();
    }

    public StageStar stage;
    public void 结算()
    {
        ChangeTaget(Taget.结算);
        // stage.End() returning false shows the 疮痍 result, and true shows StageClear.
        if (!stage.End())
        {
            结算text.things = "满身疮痍";
            结算表text.GetComponent<stages_text_infor>().tage = stages_text_infor.Tage.疮痍;
        }
        else
        {
            结算text.things = "StageClear!";
            结算表text.GetComponent<stages_text_infor>().tage = stages_text_infor.Tage.End结算;
        }
        UpdateStageText();
    }


    public texts 结算text;
    public void 疮痍()
    {
        if (Nowtaget != Taget.游戏中) return;
        ChangeTaget(Taget.疮痍中);
        剩余机会text.things = string.Format("还有{0}次机会", Global.Game.机会);
        // With no chances left, the continue button is hidden; with chances it shows again.
        继续按钮.gameObject.SetActive(true);
        if (Global.Game.机会 == 0)
        {
            继续按钮.gameObject.SetActive(false);
        }
    }

    public void 继续游戏()
    {   
        ChangeTaget(Taget.游戏中);
    }
    public void 疮痍继续()
    {
        ChangeTaget(Taget.游戏中);
        Global.Game.机会--;
        self.续命();
        self.SelfTest.Help(5);
        
    }
    public void 重头开始()
    {
        Things.Reinit();

        Effect.Star_ClearAllThings();
        stage.ReStarStage();
        LoadImage.Star_oldpos[1] = new Vector2(-121.5f, 0);
        LoadImage.Star_oldwidandhei[1] = new Vector2(400, 100);
        PauseEffect.Replay_Star();
        LoadImage.Replay_Star();
        // The restart itself runs in Update once two seconds have passed, while the effects
        // started above play.
        retime = 2 + Time.time;
    }
    public void 退出()
    {
        self.SaveSelfInfor_4();
        Global.Game.FixedSaveStage();
        // Update sees NextScence and starts the loading sequence; 结束并不保存 below does the same
        // without saving first.
        NextScence = "Main";
    }    
    public void 结束并不保存()
    {
        Global.Game.EndGame_NotSave();
        NextScence = "Main";
    }

    public void 高低速切换()
    {
        TimeOut.TurnSpeed();
    }

    public void 主角开火()
    {
        // The fire button toggles shooting on and off rather than firing while held.
        self.SelfShooting.IsDownShotting = !self.SelfShooting.IsDownShotting;
    }

    public void HideObject(GameObject gameObject)
    {
        gameObject.SetActive(false);
    }
    public void Summonenemy(GameObject enemy)
    {
        GameObject enemy2= Things.Get(enemy);
        // Places the enemy at the horizontal middle, 90% of the way up the play area, and sets its
        // speed to 0.
        enemy2.GetComponent<Enemy>().transform.position = Range.InRange(0.5f,0.9f);
        enemy2.GetComponent<Enemy>().Speed = 0;
    }
    public GameObject helpmove;
    public GameObject easyenemy;
    public void helpmovedisplay()
    {
        HideObject(helpmove);
        Summonenemy(easyenemy);
        Stage.Pause = false;
    }
}
public class LoadScence
{
    bool loadscenced;
    public void Load(string NextScence)
    {
        if (!loadscenced)
        {
            loadscenced = true;
            // The name "Break" quits the application instead of loading a scene.
            if (NextScence == "Break")
            {
                Application.Quit();return;
            }
            // A null or empty name loads nothing, but loadscenced is already set, so this instance
            // will not load any later scene.
            if (NextScence != null&& NextScence!="")
                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(NextScence);//异步加载
        }
    }
}
