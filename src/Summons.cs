/*
 * Spawns enemies on a schedule for its parent Stage. Each someenemy entry releases its enemy
 * prefabs one at a time, starting at begintimes and then every addtimes, measured on a clock that
 * advances by Global.Updatetime per frame while TimeOut.run is set and Begin has been called. On
 * spawn it places the enemy, sets its shot timing, its Move_at path and its boss state, and it
 * counts entries that have finished so Update can stop scanning. Init resets the schedule and
 * clears Start, so Begin must follow it.
 */
using UnityEngine;
public class Summons : MonoBehaviour
{
    /// <summary>
    /// Controls the Enemy.ThisTime value each spawned shooter starts with; see the switch in
    /// Update.
    /// </summary>
    public enum shoottaget
    {
        标准延迟, 同步_无延迟, 异步叠加延迟_先出先打,异步叠减延迟_先出后打
    }
    Stage stage;

    bool Start;
    public float thistimes;
    bool inits;
    GameObject OutBoos;
    [Header("设置生成")]
    public someenemy[] summons;
    /// <summary>
    /// Number of entries that have spawned all their enemies; once it reaches summons.Length,
    /// Update does no more spawning.
    /// </summary>
    public int EndCount;

    [System.Serializable]

    public struct someenemy
    {
        public float begintimes;
        public float Backtime;

        public float addtimes;
        public shoottaget ShootTime;
        public float shootaddtime_when延迟;
        public bool IsBoos;//Boos开启时 主动敌人会冻结。

        public GameObject[] enemy;

        public bool 随机取值;

        [Header("生成地点:     随机则为范围 (x,y) (x偏移,y偏移)")]
        public Vector2[] from;
        [Header("到达地点:     随机则为范围 (x,y) (x偏移,y偏移)")]
        public Vector2[] Goto;
        [Header("返回地点: 必须为固定值")]
        public Vector2[] Back;

        [Space(20)]
        public GameObject effect;
        public AudioClip effectaudio;

        /// <summary>
        /// Runtime schedule state, reset by Init: the next spawn time, the count spawned so far,
        /// and whether the entry is done.
        /// </summary>
        public float _begins_;
        public int _yetcount_;
        public bool _End_;

    }
    /// <summary>
    /// Requires the parent to carry a Stage, because OutBoos is taken from it directly;
    /// Begin(Stage) can later point OutBoos elsewhere.
    /// </summary>
    public void Awake()
    {
        if (stage == null)
        {
            if (this.transform.parent.GetComponent<Stage>() != null)
                stage = this.transform.parent.GetComponent<Stage>();
        }

        OutBoos = stage.gameObject;
    }
    /// <summary>
    /// Total prefabs across all entries: counts of 3 and 2 give 5.
    /// </summary>
    public int summonallcount()
    {
        int count = 0;
        for (int i = 0; i < summons.Length; i++)
        {
            count += summons[i].enemy.Length;
        }
        return count;
    }
    public void Update()
    {
        if (inits)
            Init();
        if (!TimeOut.run)
            return;
        if (!Start)
            return;
        // The clock advances by a fixed step per frame, not by frame time.
        thistimes += Global.Updatetime;
        if (EndCount < summons.Length)
        {//如果还有没完事的 (目前设计为从上到下，每一次Update 可能会生成多个敌人)
            // Recounted from zero on each pass, so EndCount always equals the number of entries
            // whose _End_ is set.
            EndCount = 0;
            for (int i = 0; i < summons.Length; i++)
            {

                // An if, not a loop, so each entry spawns at most one enemy per frame. With
                // begintimes 1, addtimes 0.5 and three prefabs, spawns happen on the first frames
                // after the clock passes 1, 1.5 and 2.
                if (summons[i]._yetcount_ < summons[i].enemy.Length
                    && summons[i]._begins_ < thistimes)
                {

                    stage.summonEdenemy++;

                    GameObject temp = Instantiate(summons[i].enemy[summons[i]._yetcount_].gameObject);

                    // Only shooters get a timing value, but it is written to their Enemy
                    // component.
                    if (temp.GetComponent<EnemyShoot>() != null)
                    {
                        switch (summons[i].ShootTime)
                        {
                            case shoottaget.标准延迟:
                                temp.GetComponent<Enemy>().ThisTime = 0;
                                break;
                            case shoottaget.同步_无延迟:
                                temp.GetComponent<Enemy>().ThisTime = summons[i]._begins_;
                                break;
                            case shoottaget.异步叠加延迟_先出先打:
                                // At this point _begins_ is this enemy's own scheduled time: with
                                // _begins_ 2, a step of 0.4 and _yetcount_ 2, ThisTime is 1.2. The
                                // next case adds instead and gives 2.8.
                                temp.GetComponent<Enemy>().ThisTime = summons[i]._begins_ - summons[i].shootaddtime_when延迟 * summons[i]._yetcount_;
                                break;
                            case shoottaget.异步叠减延迟_先出后打:
                                temp.GetComponent<Enemy>().ThisTime = summons[i]._begins_ + summons[i].shootaddtime_when延迟 * summons[i]._yetcount_;
                                break;
                        }
                    }

                    Vector3 from;
                    Vector3 back;
                  
                

                    // Random mode needs from[0] as a base and from[1] as a ± spread. When Goto is
                    // empty, the target is Range.OfRange of the spawn point; otherwise Goto[0] and
                    // Goto[1] are used the same way.
                    if (summons[i].随机取值)
                    {
                        from = Range.InRange(summons[i].from[0])+ RandomRange.Vector2_(summons[i].from[1]);

                        if (summons[i].Goto.Length == 0)
                        {
                            back = Range.OfRange(from);
                        }
                        else
                        {
                            back = summons[i].Goto[0]+ RandomRange.Vector2_(summons[i].Goto[1]);

                        }
                    }
                    else
                    {
                        // Fixed mode indexes from, and Goto for movers, by spawn count, so they
                        // need one element per prefab.
                        from = Range.InRange(summons[i].from[summons[i]._yetcount_]);
                        if (temp.GetComponent<Move_at>() != null)
                        {
                            back = summons[i].Goto[summons[i]._yetcount_];
                        }
                        else
                        {
                            back = new Vector3();
                        }
                    }
                    temp.transform.position = from;
                    // Effect and sound play only when both are assigned.
                    if (summons[i].effect != null && summons[i].effectaudio != null)
                    {
                        Effect.PlayMusic.PlayOneShot(summons[i].effectaudio);
                        Effect.AddEffect(summons[i].effect, from);
                    }

                    if (temp.GetComponent<Move_at>() != null)
                    {
                        temp.GetComponent<Move_at>().Star = back;
                        // Back is indexed per spawn whenever the enemy has Move_at, so it needs
                        // one element per prefab even in random mode; a Backtime of 0 becomes 999.
                        temp.GetComponent<Move_at>().End = summons[i].Back[summons[i]._yetcount_];
                        temp.GetComponent<Move_at>().endtime = summons[i].Backtime == 0 ? 999 : summons[i].Backtime;
                    }

                    // Hands the spawned boss to the Stage on OutBoos and clears the static
                    // Stage.非boos冻结时间 flag.
                    if (summons[i].IsBoos)
                    {
                        Stage.非boos冻结时间 = false;
                        OutBoos.GetComponent<Stage>().BoosSeem = temp;
                    }

                    summons[i]._yetcount_++;
                    // Moves this entry's next spawn time one addtimes step later.
                    summons[i]._begins_ += summons[i].addtimes;
                }

                // _End_ is never cleared here; only Init resets it.
                if (summons[i]._yetcount_ == summons[i].enemy.Length)
                {
                    summons[i]._End_ = true;

                }
                if (summons[i]._End_)
                {
                    EndCount++;
                }
            }
        }
    }

    /// <summary>
    /// Starts the clock from zero without resetting entry state, so Init should run before it.
    /// </summary>
    public void Begin()
    {
        Start = true;
        thistimes = 0;
    }
    public void Begin(Stage boos_out)
    {
        Start = true;
        thistimes = 0;
        OutBoos = boos_out.gameObject;
    }

    /// <summary>
    /// Restores every entry's schedule to its begintimes and stops spawning until Begin is called.
    /// </summary>
    public void Init()
    {
        EndCount = 0;
        inits = false;
        for (int i = 0; i < summons.Length; i++)
        {
            summons[i]._yetcount_ = 0;
            summons[i]._begins_ = summons[i].begintimes;
            summons[i]._End_ = false;
        }

        thistimes = 0;
        Start = false;
    }
}
