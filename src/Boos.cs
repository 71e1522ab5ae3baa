/*
 * Runs a boss's phase sequence each frame while the game is running and the boss has finished its
 * entry (Move_at.YetStar). It picks the phase by comparing the boss Enemy's Hp against the
 * fractions in 阶段HP. When the phase changes it launches that phase's spell card (Fuka_in) or
 * non-spell (FeiFu), and it respawns a non-spell if the current attack object is gone. While no
 * substitute (替身) is set, it drains Hp over the attack's AllTimes. now当前符 holds the single live
 * attack, and each launch destroys the previous one.
 */
using UnityEngine;

public class Boos : MonoBehaviour
{

    /// <summary>
    /// Thresholds as fractions of Enemy.OldHp, one per phase; the list arrays below are indexed by
    /// the same phase number, so they need at least as many entries.
    /// </summary>
    public float[] 阶段HP;
    public GameObject[] list非符;
    public GameObject[] list符卡;
    /// <summary>
    /// A zero offset means the non-spell spawns at the boss's own position (see the respawn in
    /// Update).
    /// </summary>
    public Vector3[] list非符偏移;
    public Vector3[] list符卡偏移;
    public int now当前阶段;
    public GameObject now当前符;
    public bool 无敌 = true;
    /// <summary>
    /// Starts at -1 so the first active frame always counts as a phase change and launches the
    /// computed phase's attack.
    /// </summary>
    public int last = -1;



    void Update()
    {
        if(!TimeOut.run)
        {
            return;
        }

        // Until the entry movement finishes, the boss stays invulnerable and no phase logic runs.
        if(!GetComponent<Move_at>().YetStar)
        {
            无敌 = true;
            return;
        }

        无敌 = false;

        // 判断处于哪一个阶段
        for (int i = 阶段HP.Length - 1; i >= 0; i--)
        {
            // The loop runs from last to first, so the smallest index whose threshold Hp still
            // exceeds wins. Example: thresholds {0.7, 0.4, 0}, OldHp 1000, Hp 500 sets 2, then 1,
            // and index 0 fails (500 ≤ 700), so phase 1. If no threshold is exceeded the phase is
            // left unchanged.
            if (gameObject.GetComponent<Enemy>().Hp > 阶段HP[i] * gameObject.GetComponent<Enemy>().OldHp)
            {
                now当前阶段 = i;
            }
        }
           
       
        if(last != now当前阶段 && GetComponent<Enemy>().Hp > 0)
        {
            // 若和上次阶段不一样，发动新的符卡
            last = now当前阶段;

            // A spell card takes precedence over a non-spell for the same phase.
            if (list符卡[last] != null)
            {
                Fuka_in(last);
            }
            else if (list非符[last] != null)
            {
                FeiFu(last);
            }
        }

        if (now当前符 == null)
        {
          

            // 若当前阶段的符卡为空，发动非符
            if (list非符[now当前阶段] != null)
            {
                GameObject obj = Instantiate(list非符[now当前阶段].gameObject);

               
                obj.transform.parent = gameObject.transform;
                obj.GetComponent<Fuka>().begin(gameObject, (list非符偏移[now当前阶段] == default(Vector3))? transform.position : list非符偏移[now当前阶段]);

                now当前符 = obj;
              
            }
            else//  若发动非符仍出错，执行强制杀死
            {
                // Setting Hp one below this phase's threshold makes the phase loop skip this index
                // next frame. Example: threshold 0.4 and OldHp 1000 give Hp 399, so the next lower
                // threshold is picked.
                GetComponent<Enemy>().Hp = 阶段HP[now当前阶段] * gameObject.GetComponent<Enemy>().OldHp - 1;
            }
        }
        
        if (now当前符 != null &&  GetComponent<Enemy>().替身 == null)
        {// 若卡仍然存在， 执行扣除血量功能，扣除时间由符卡的AllTimes决定

            
            // Each frame subtracts Updatetime/AllTimes of 现阶段总血量, so an uninterrupted attack
            // drains that whole amount in AllTimes seconds; skipped while 替身 is set, which Fuka_in
            // does for spell cards.
            GetComponent<Enemy>().Hp -= Global.Updatetime * (1  / now当前符.GetComponent<Fuka>().AllTimes) * Enemy数量.Object.现阶段总血量;
        }


    }
    public void Fuka_in(int fuka)
    {// 在BOSS上发动符卡

        if(now当前符 != null)
        {
            Destroy(now当前符.gameObject);
        }
        if(list符卡[fuka].GetComponent<Fuka>().isHaveEffect)
        {
            Effect.BoosFukaAt(gameObject, 4);
        }
        GameObject obj = Instantiate(list符卡[fuka]);
        obj.gameObject.transform.position = gameObject.transform.position;
        obj.transform.parent = gameObject.transform;

        obj.gameObject.GetComponent<Fuka>().begin(gameObject, gameObject.transform.position);

        // Cards without their own Enemy get one whose Hp and OldHp come from Fuka.ThisHp;
        // registering the card as the boss's 替身 stops the time drain in Update.
        if(obj.GetComponent<Enemy>() == null)
        {
            obj.AddComponent<Enemy>().Hp = obj.gameObject.GetComponent<Fuka>().ThisHp;
            obj.GetComponent<Enemy>().OldHp = obj.gameObject.GetComponent<Fuka>().ThisHp;
        }
        

        gameObject.GetComponent<Enemy>().替身 = obj;

        now当前符 = obj;

    }




    public void FeiFu(int fuka)
    {// 在BOSS上发动非符

        if (now当前符 != null)
        {
            Destroy(now当前符.gameObject);
        }

        if (list非符[fuka].GetComponent<Fuka>().isHaveEffect)
        {
            Effect.BoosFukaAt(gameObject, 4);
        }
        GameObject obj = Instantiate(list非符[fuka]);
        // FeiFu sets Do before begin and never sets 替身, so Update's Hp drain keeps running during
        // non-spells.
        obj.GetComponent<Fuka>().Do = true;
        obj.gameObject.transform.position = gameObject.transform.position;
        obj.transform.parent = gameObject.transform;
        obj.gameObject.GetComponent<Fuka>().begin(gameObject, gameObject.transform.position);

     
        now当前符 = obj;

    }


}
