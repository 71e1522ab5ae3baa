/*
 * Runs one stage as a list of scripted events. After Begin, Update advances two clocks: thisTime
 * always, and summonTime only while 非boos冻结时间 is set. About every 0.5 s it passes each pending
 * entry of Thingslists to tickit, which checks the entry's start condition and performs it. The
 * stage ends once every entry is done, the summoned count matches the expected total, no enemies
 * remain and BoosSeem is null. End then starts the next stage through StageClass. Init resets
 * clocks, flags and summons.
 */
using UnityEngine;
using UnityEngine.Video;

public class Stage : MonoBehaviour
{
    TalkManager talk;
    public enum Taget
    {
        生成怪物,    
        生成Boos,
        加载地图,
        文字特效,
        说话,
        放音乐,
        对象显现_并暂停,
        暂停,
        人物对话,
        boos说话
    };
    /// <summary>
    /// One scripted event. begintime is in seconds: on summonTime for summon events, on thisTime
    /// otherwise, or, for a 说话 entry that depends on a summon, seconds into that summon.
    /// IfIndexthingsDoitSummon is -1 or the entry's own index when there is no dependency. tickit
    /// sets Doyet once the event has run.
    /// </summary>
    [System.Serializable]
    public struct things
    {
        public float begintime;

        public Taget taget;

        public GameObject thingsts;
        public VideoClip Other;
        public Sprite 图片;
        public string Text;
        public TalkManager.Taget tagetss;
        public AudioClip clip;

        public bool Doyet;

        public int IfIndexthingsDoitSummon;
    }
    public StageClass stageClass;
    public static bool 非boos冻结时间;//非boos的时候暂停时间
    public GameObject BoosSeem;
    public VideoClip 提前加载地图;
    public bool Started;
    public float summonTime;
    public float thisTime;
    public things[] Thingslists;
    public int tickedStages;
    public bool Ends;
    public int summonsEnemy;
    public int summonEdenemy;
    public void Start()
    {
        if (talk == null) talk = TalkManager.thisobj;
    }

    // Update is called once per frame
    public static bool Pause;
    /// <summary>
    /// Pause is static, so it halts every Stage instance. The pause events set it and Init clears
    /// it.
    /// </summary>
    public void Update()
    {
        if (Ends) return;
        if (!Started) return;
        if (!TimeOut.run) return;
        if (Pause) return;
        thisTime += Global.Updatetime;
        if (非boos冻结时间)
        {
            summonTime += Global.Updatetime;
        }
        // The scan only runs on frames where Time.time is within one Updatetime after a multiple
        // of 0.5.
        if (Time.time % 0.5f <= Global.Updatetime)
        {
            tickedStages = 0;
            for (int i = 0; i < Thingslists.Length; i++)
            {
                if (Thingslists[i].Doyet == false)
                {
                    tickit(ref Thingslists[i], i);
                }
                if (Thingslists[i].Doyet == true)
                {
                    tickedStages++;
                }
            }
            if (tickedStages == Thingslists.Length && summonEdenemy == summonsEnemy && (!Enemy数量.ishaveEnemy) && BoosSeem == null)//判断该关卡是否结束y
            {
                End();
            }
        }
        // Any false value of 非boos冻结时间 lasts only until an Update runs with BoosSeem null, so
        // summonTime is held back only while a boss is set.
        if (非boos冻结时间 == false && BoosSeem == null && !BoosSeem)
        {
            非boos冻结时间 = true;
        }
    }
    private void tickit(ref things it, int index)//显示objs组
    {
        // A dependent entry ignores both clocks and first waits for the referenced entry to be
        // done.
        if (it.IfIndexthingsDoitSummon != -1 && it.IfIndexthingsDoitSummon != index)
        {
            if (Thingslists[it.IfIndexthingsDoitSummon].Doyet == false) return;
            if (Thingslists[it.IfIndexthingsDoitSummon].thingsts != null && Thingslists[it.IfIndexthingsDoitSummon].thingsts.GetComponent<Summons>() != null)
            {
                // A timed 说话 entry fires once the summon has run for begintime. Other dependents
                // wait until all its summon groups have ended and no enemies or boss remain.
                if (it.taget == Taget.说话 && it.begintime != -1)
                {
                    if (Thingslists[it.IfIndexthingsDoitSummon].thingsts.GetComponent<Summons>().thistimes < it.begintime)
                    {
                        return;
                    }
                }
                else if (Thingslists[it.IfIndexthingsDoitSummon].thingsts.GetComponent<Summons>().EndCount != Thingslists[it.IfIndexthingsDoitSummon].thingsts.GetComponent<Summons>().summons.Length)
                {
                    return;
                }
                else
                {
                    if (Enemy数量.ishaveEnemy || BoosSeem != null) return;
                }
            }
            // Dependents of a 说话 entry also wait while TalkManager.thisobj.See is set.
            if (Thingslists[it.IfIndexthingsDoitSummon].taget == Taget.说话 && TalkManager.thisobj.See) return;
        }
        else
        if (it.taget == Taget.生成怪物 || it.taget == Taget.生成Boos)
        {
            if (summonTime < it.begintime) return;
        }
        else
        if (thisTime < it.begintime) return;
        // Each case sets Doyet only when its payload is present. An entry missing its payload is
        // retried on every scan and keeps the stage from ending.
        switch (it.taget)
        {
            case Taget.生成Boos:
                if (it.thingsts != null && it.thingsts.gameObject.GetComponent<Summons>() != null)
                {
                    // Boss summons are given this Stage; plain summons are not.
                    it.thingsts.gameObject.GetComponent<Summons>().Begin(this);
                    it.Doyet = true;
                }
                break;
            case Taget.生成怪物:
                if (it.thingsts != null && it.thingsts.gameObject.GetComponent<Summons>() != null)
                {
                    it.thingsts.gameObject.GetComponent<Summons>().Begin();
                    it.Doyet = true;
                }
                break;
            case Taget.加载地图:
                if (it.Other != null)
                {
                    GlobalTool.videos.LoadMap(it.Other);
                    it.Doyet = true;
                }
                break;
            case Taget.文字特效:
                if (it.图片 != null)
                {
                    Effect.EffectImageAt标题(it.图片, 0.5f, 0.6f);
                    it.Doyet = true;
                }
                break;
            case Taget.说话:
                if (it.Text != null)
                {
                    talk.Say(it.Text, it.tagetss, it.图片);
                    it.Doyet = true;
                }
                break;
            case Taget.放音乐:
                if(it.clip!=null)
                {
                    GlobalTool.videos.PlayMusic(it.clip);
                    it.Doyet=true;
                }
                break;
            case Taget.对象显现_并暂停:
                if(it.thingsts!=null)
                {
                    it.thingsts.SetActive(true);
                    it.Doyet = true;
                    Pause = true;
                }
                break;
            case Taget.暂停:
                Pause = true;
                it.Doyet = true;
                break;
            case Taget.人物对话:
                if(it.Text!=null)
                {
                    talk.Talk_from(Self.This, it.Text, 5.0f);
                    it.Doyet = true;
                }
                break;
            case Taget.boos说话:
                if(it.Text!=null && BoosSeem!=null)
                {
                    // Speaks from the enemy Enemy数量 is tracking, which can differ from BoosSeem.
                    talk.Talk_from(Enemy数量.Object.BoosEnemy, it.Text, 5.0f);
                    it.Doyet = true;
                }
                break;
        }
    }
    private void Initit(ref things it)
    {
        it.Doyet = false;
        if (it.thingsts != null && it.thingsts.gameObject.GetComponent<Summons>() != null) it.thingsts.gameObject.GetComponent<Summons>().Init();
    }
    public void Begin()
    {
        // Repeated calls are ignored. Only summonTime is reset here; thisTime keeps its value from
        // Init.
        if (Started) return;
        summonTime = 0;
        Started = true;
    }
    public void Init()
    {
        Ends = false;
        summonTime = thisTime = 0;
        Started = false;
        Pause = false;
        BoosSeem = null;
        非boos冻结时间 = false;
        summonsEnemy = 0;
        for (int i = 0; i < Thingslists.Length; i++)
        {
            Initit(ref Thingslists[i]);
            if (Thingslists[i].thingsts != null && Thingslists[i].thingsts.GetComponent<Summons>() != null)
            {
                // Total expected summons, compared with summonEdenemy when deciding whether the
                // stage has ended.
                summonsEnemy += Thingslists[i].thingsts.GetComponent<Summons>().summonallcount();
            }
        }
        summonEdenemy = 0;
    }
    public void End()
    {
        Ends = true;
        // Stage面数 is 1-based. At 2 with 6 stages, it becomes 3 and Allstages[2] begins. At the
        // last stage no next stage starts, but progress is still saved.
        if (Global.Game.Stage面数 < stageClass.Allstages.Length) stageClass.Begin(++Global.Game.Stage面数);
        Global.Game.FixedSaveStage();
    }
}
