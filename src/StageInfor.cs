/*
 * Start loads saved progress through Global.Game, the self info and the map data. Update then,
 * roughly every 4 seconds, has those parts save again and copies two sets of values into public
 * fields: the live values from Global.Game and the stored values from PlayerPrefs, the latter in
 * the underscore-prefixed fields. stages_text_infor builds a rich-text summary of character,
 * stage, live and stored statistics and puts it into a texts component, picking which parts to
 * show from its Tage value.
 */
using System;
using static Global.Game;
using static Global.Stage;
using UnityEngine;

public class StageInfor : MonoBehaviour
{
    public byte[] 缓存;

    public Global.Game.Careter careter;
    public int caretertage;
    public string save;
    public int Stage;
    public GameStage StageP;
    public Diffcult StageDiffcult;
    public int hps;
    public int boobs;
    public int powers;
    public int greads;
    public int 机会;
    int allshoot;
    int shootin;
    /// <summary>
    /// x holds hits (shootin) and y holds total shots (allshoot); PutIn_Allput follows the same
    /// order.
    /// </summary>
    public Vector2 ShootIn_Shoot;
    int allput;
    int putin;
    public Vector2 PutIn_Allput;
    public int miss;
    public int NowMap;
    public int NowMusic;


    public byte[] 存档;


    public Global.Game.Careter _careter;
    public int _caretertage;
    public string _save;
    public int _Stage;
    public GameStage _StageP;
    public Diffcult _StageDiffcult;
    public int _hps;
    public int _boobs;
    public int _powers;
    public int _greads;
    public int _机会;
    int _allshoot;
    int _shootin;
    public Vector2 _ShootIn_Shoot;
    int _allput;
    int _putin;
    public Vector2 _PutIn_Allput;
    public int _miss;
    public int _NowMap;
    public int _NowMusic;

    public SelfInfor self;
    public Map_and_Music map_And_Music;


    /// <summary>
    /// Global.Game.FixedReadStage runs first, and InitMaps must come before ReadMap.
    /// </summary>
    public void Start()
    {
        Global.Game.FixedReadStage();

        if (self != null)
            self.ReadSelfInfor_4();

        if (map_And_Music != null)
        {
            map_And_Music.InitMaps();
            map_And_Music.ReadMap();
        }
    }
    private void Update()

    {
        // Fires on frames whose time falls within the first Global.Stemptime seconds of each
        // 4-second window, so it may run on several frames in a row, or on none, depending on how
        // frame times fall.
        if (Time.time % 4f <= Global.Stemptime)
            Get();
    }
    /// <summary>
    /// Saving comes first, so the PlayerPrefs values read below include anything these two calls
    /// store.
    /// </summary>
    private void Get()
    {

        if (self != null)
            self.SaveSelfInfor_4();

        if (map_And_Music != null)
            map_And_Music.SaveMap();

        careter = Global.Game.careter;
        caretertage = Global.Game.Careter_Shootingtages;

        save = Global.Game.save;
        Stage = Global.Game.Stage面数;
        StageP = Global.Game.StageP;
        StageDiffcult = Global.Game.StageDiffcult;

        hps = Global.Game.hps;
        boobs = Global.Game.boobs;
        powers = Global.Game.powers;
        greads = Global.Game.greads;

        机会 = Global.Game.机会;

        allshoot = Global.Game.allshoot;
        shootin = Global.Game.shootin;
        ShootIn_Shoot = new Vector2(shootin, allshoot);

        allput = Global.Game.allput;
        putin = Global.Game.putin;
        PutIn_Allput = new Vector2(putin, allput);

        miss = Global.Game.miss;

        NowMap = Global.Game.NowMap;
        NowMusic = Global.Game.NowMusic;

        // Each underscore field mirrors the live field above it, read from PlayerPrefs under the
        // key shown: "g3" feeds _shootin and "g2" feeds _allshoot.
        _careter = (Careter)PlayerPrefs.GetInt("CC");
        _caretertage = PlayerPrefs.GetInt("CT");
        _save = PlayerPrefs.GetString("g10");
        _Stage = PlayerPrefs.GetInt("g1");
        _StageP = (GameStage)PlayerPrefs.GetInt("g8");
        _StageDiffcult = (Diffcult)PlayerPrefs.GetInt("g9");

        _hps = PlayerPrefs.GetInt("g14");
        _boobs = PlayerPrefs.GetInt("g15");
        _powers = PlayerPrefs.GetInt("g16");
        _greads = PlayerPrefs.GetInt("g7");

        _机会 = PlayerPrefs.GetInt("g13");

        _allshoot = PlayerPrefs.GetInt("g2");
        _shootin = PlayerPrefs.GetInt("g3");
        _ShootIn_Shoot = new Vector2(_shootin, _allshoot);

        _allput = PlayerPrefs.GetInt("g4");
        _putin = PlayerPrefs.GetInt("g5");
        _PutIn_Allput = new Vector2(_putin, _allput);
        _miss = PlayerPrefs.GetInt("g6");

        _NowMap = PlayerPrefs.GetInt("g11");
        _NowMusic = PlayerPrefs.GetInt("g12");

    }
}


public class stages_text_infor : MonoBehaviour
{

    public enum Tage
    {
        进行中,
        End结算, 疮痍, 展示预览
    }
    public Tage tage;
    string careter;
    string stageinfor;
    string infor_now;
    string infor_saves;
    private void Start()
    {
        UpdateShow();
    }
    public void UpdateShow()
    {
        // The ship letter is 'A' plus Careter_Shootingtages, so 0 shows A and 2 shows C.
        careter = $"<color=blue>角色:</color>{Global.Game.careter}  机体:{Convert.ToChar(Global.Game.Careter_Shootingtages + Convert.ToInt32('A'))}\n";

        stageinfor = $"<color=orange>关卡:</color>{Global.Game.StageP} \n"
            + $"<color=purple>难度:</color>{Global.Game.StageDiffcult}<color=green>  "
            + (Global.Game.Stage面数 == 0 ? "刚开始 \n" : $" 第{Global.Game.Stage面数}波 \n") + "</color>";

        // The tiny epsilon keeps an empty count from dividing by zero: 0 shots show 0%, while 37
        // hits out of 50 round to 0.74 and show 74%.
        infor_now = $"<color=red>进行中:</color> 命中率:{Math.Round((Global.Game.shootin / (Global.Game.allshoot + 0.000001f)),2)*100}%  拾取率:{Math.Round((Global.Game.putin / (Global.Game.allput + 0.000001f)),2)*100}%\n"
            + $"             擦弹数:{Global.Game.miss}    分数:{Global.Game.greads}\n";
        infor_saves = $"<color=yellow>已结算:</color> 命中率:{PlayerPrefs.GetInt("g3")}/{PlayerPrefs.GetInt("g2")}: {Math.Round((PlayerPrefs.GetInt("g3") / (PlayerPrefs.GetInt("g2") + 0.000001f)),2)*100}%  \n"
            + $"             拾取率:{PlayerPrefs.GetInt("g5")}/{PlayerPrefs.GetInt("g4")}: {Math.Round((PlayerPrefs.GetInt("g5") / (PlayerPrefs.GetInt("g4") + 0.000001f)),2)*100}%\n"
            + $"             擦弹数:{PlayerPrefs.GetInt("g6")}    分数:{PlayerPrefs.GetInt("g7")} \n"
            + $"             <color=red>重开次数</color>:<color=yellow>{3 - Global.Game.机会}</color>\n"
            + $"             <color=red>平均帧数</color>:<color=white>{(ShowFPS.AvgFps.ToString("f0"))}</color>\n";

        // With no saved stage this message replaces every Tage case, so the check inside 展示预览
        // below never finds "g10" different from "true".
        if (PlayerPrefs.GetString("g10") != "true")
        {
            GetComponent<texts>().things = "<color=red>没有保存的关卡</color>";
            return;
        }



        switch (tage)
        {
            case Tage.进行中:
                GetComponent<texts>().things = careter + stageinfor + infor_saves + infor_now;
                break;
            case Tage.End结算:
                GetComponent<texts>().things = careter + stageinfor + infor_saves;
                break;
            case Tage.疮痍:
                GetComponent<texts>().things = careter + stageinfor + $"<color=red>最后时刻</color>\n" + infor_now;
                break;
            case Tage.展示预览:
                if (PlayerPrefs.GetString("g10") != "true")
                {
                    GetComponent<texts>().things = "<color=red>没有保存的关卡!</color>";
                    break;
                }
                GetComponent<texts>().things = careter + stageinfor;
                break;
        }
    }

}
