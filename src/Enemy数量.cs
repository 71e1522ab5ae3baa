/*
 * Tracks enemies that collide with this object and drives the enemy HUD. OnCollisionEnter2D adds
 * each colliding Enemy to EnemyAlls and marks it seen. Update mirrors whether the list is
 * non-empty into a static flag. About every 0.3 s it picks BoosEnemy, which is the enemy nearest
 * Self.postation unless a Boos is in the list. About every 0.1 s it redraws the portrait, bars,
 * phase marks and timer text for that enemy. Stage reads the shared Object and ishaveEnemy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Enemy数量 : MonoBehaviour
{
    public static Enemy数量 Object;
    public this_Image EnemyImage;
    public this_Text EnemyHpnums;
    public RectTransform Enemy血条, Fuka血条;
    public Text Fuka时间;
    public bool isHaveEnemy;
    public float Nums;
    /// <summary>
    /// Static copy of isHaveEnemy, so Stage and StageClass can read it without an instance.
    /// </summary>
    public static bool ishaveEnemy;
    public GameObject BoosEnemy;
    public GameObject 敌人位置提示;
    public List<GameObject> EnemyAlls;
    /// <summary>
    /// Local x of the bars' left edge. Each bar is centred at left + width/2, so it shrinks toward
    /// this edge.
    /// </summary>
    public float left = -100;
    private void Awake()
    {
        Object = this;
    }
    private bool no;
    private float add;
    /// <summary>
    /// Full bar widths are captured in Start, before any resizing, so later widths scale from the
    /// design size.
    /// </summary>
    private float OldWidth, OldWidth2;
    private void Start()
    {
        OldWidth = Enemy血条.rect.width;
        OldWidth2 = Fuka血条.rect.width;
    }
    public float 现阶段血量, 现阶段总血量;
    float wid;
    /// <summary>
    /// For the portrait, the 动态.normal sprite is used when present; otherwise the first child
    /// SpriteRenderer's sprite is used.
    /// </summary>
    private void SetInformationOf_血量()
    {
        // With no tracked enemy, every element is cleared and both bars are zero-sized.
        if (BoosEnemy == null)
        {
            EnemyImage.sprite = null;
            EnemyHpnums.strings = null;
            Fuka血条.sizeDelta = new Vector2(0, 0);
            Enemy血条.sizeDelta = new Vector2(0, 0);
            Fuka时间.text = null;
            return;
        }
        if (BoosEnemy.GetComponent<动态>() != null) EnemyImage.sprite = BoosEnemy.GetComponent<动态>().normal;
        else
        {
            EnemyImage.sprite = BoosEnemy.GetComponentInChildren<SpriteRenderer>().sprite;
        }
        if (BoosEnemy.GetComponent<Boos>() == null)//小怪
        {
            EnemyHpnums.strings = null;
            // For a plain enemy, bar width is the Hp fraction of the full width. OldWidth 200 with
            // Hp 30 of 60 gives 100, centred at -100+50 = -50, so the left edge stays at -100.
            wid = OldWidth * (BoosEnemy.GetComponent<Enemy>().Hp / BoosEnemy.GetComponent<Enemy>().OldHp);
            Enemy血条.localPosition = new Vector3(left + wid * 0.5f, Enemy血条.localPosition.y, Enemy血条.localPosition.z);
            Enemy血条.sizeDelta = new Vector2(wid, 10);

            Fuka血条.sizeDelta = new Vector2(0, 0);
            Fuka时间.text = null;
        }
        else
        {
            if (BoosEnemy.GetComponent<Boos>().now当前符 != null)
            {
                // The second bar needs an Enemy on now当前符. Without one, only the name and timer
                // are shown.
                if (BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Enemy>() != null)
                {
                    float wid2 = OldWidth2 * BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Enemy>().Hp / BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Enemy>().OldHp;
                    Fuka血条.localPosition = new Vector3(left + wid2 * 0.5f, Fuka血条.localPosition.y, Fuka血条.localPosition.z);
                    Fuka血条.sizeDelta = new Vector2(wid2, 15);
                    // Timer text is the Fuka name, a colon, and AllTimes minus thistime rounded to
                    // an integer.
                    Fuka时间.text = string.Format("{0}:{1}", BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().Names, System.Math.Round(BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().AllTimes - BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().thistime));
                }
                else
                {
                    Fuka时间.text = string.Format("{0}:{1}", BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().Names, System.Math.Round(BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().AllTimes - BoosEnemy.GetComponent<Boos>().now当前符.gameObject.GetComponent<Fuka>().thistime));
                    Fuka血条.sizeDelta = new Vector2(0, 0);
                }
            }
            else
            {
                Fuka时间.text = "";
                Fuka血条.sizeDelta = new Vector2(0, 0);
            }
            //计算阶段显示
            EnemyHpnums.strings = string.Format("{0}  ", (BoosEnemy.GetComponent<Boos>().阶段HP.Length - BoosEnemy.GetComponent<Boos>().now当前阶段));
            // Remaining phases are 阶段HP.Length minus now当前阶段, printed as a number and then that
            // many red rich-text O marks. With 3 entries and now当前阶段 1, this gives "2  " plus two
            // marks.
            for (int i = BoosEnemy.GetComponent<Boos>().阶段HP.Length - BoosEnemy.GetComponent<Boos>().now当前阶段; i > 0; i--)
            {
                EnemyHpnums.strings = EnemyHpnums.strings + "<color=red>O</color>";
            }
            // 阶段HP holds Hp thresholds as fractions of OldHp, with 0 used past the last entry. The
            // bar shows Hp above the current threshold over the span since the previous one. With
            // OldHp 1000, 阶段HP {0.7, 0.4}, now当前阶段 1 and Hp 600, this is 200 over 1000-400-300 =
            // 300, which is two thirds of the width.
            现阶段血量 = BoosEnemy.GetComponent<Enemy>().Hp - BoosEnemy.GetComponent<Enemy>().OldHp * (BoosEnemy.GetComponent<Boos>().now当前阶段 < BoosEnemy.GetComponent<Boos>().阶段HP.Length ? BoosEnemy.GetComponent<Boos>().阶段HP[BoosEnemy.GetComponent<Boos>().now当前阶段] : 0);
            现阶段总血量 = BoosEnemy.GetComponent<Enemy>().OldHp - BoosEnemy.GetComponent<Enemy>().OldHp * (BoosEnemy.GetComponent<Boos>().now当前阶段 < BoosEnemy.GetComponent<Boos>().阶段HP.Length ? BoosEnemy.GetComponent<Boos>().阶段HP[BoosEnemy.GetComponent<Boos>().now当前阶段] : 0) - (BoosEnemy.GetComponent<Boos>().now当前阶段 - 1 >= 0 ? BoosEnemy.GetComponent<Enemy>().OldHp * (1 - BoosEnemy.GetComponent<Boos>().阶段HP[BoosEnemy.GetComponent<Boos>().now当前阶段 - 1]) : 0);
            wid = OldWidth * (现阶段血量 / 现阶段总血量);
            Enemy血条.localPosition = new Vector3(left + wid * 0.5f, Enemy血条.localPosition.y, Enemy血条.localPosition.z);
            // The last phase, with no marks left, gets a taller bar of height 20.
            if (BoosEnemy.GetComponent<Boos>().阶段HP.Length - BoosEnemy.GetComponent<Boos>().now当前阶段 == 0)
            {
                Enemy血条.sizeDelta = new Vector2(wid, 20);
            }
            else
            {
                Enemy血条.sizeDelta = new Vector2(wid, 10);
            }
        }
    }
    private void Update()
    {
        // The position marker only shows for a Boos. It follows the boss's x, keeps its own y, and
        // uses Global.EnemyZ for depth.
        if (BoosEnemy != null && BoosEnemy.GetComponent<Boos>() != null)
        {
            //敌人
            if (敌人位置提示.activeSelf == false)
                敌人位置提示.SetActive(true);
            敌人位置提示.transform.position = new Vector3(BoosEnemy.transform.position.x, 敌人位置提示.transform.position.y, Global.EnemyZ);
        }
        else
        {
            if (敌人位置提示.activeSelf == true)
                敌人位置提示.SetActive(false);
        }
        // Refreshes only when TimeOut.Time falls within one frame after a multiple of 0.1, which
        // thins the UI update to about ten times a second.
        if (TimeOut.Time % 0.1f <= Global.Updatetime)
        {
            SetInformationOf_血量();
            Nums = EnemyAlls.Count;
        }
        ishaveEnemy = isHaveEnemy = EnemyAlls.Count >= 1;
        //search Enemy
        float min = -1;
        if (TimeOut.Time % 0.3f <= Global.Updatetime)
            for (int i = 0; i < EnemyAlls.Count; i++)
            {
                // min starts at −1 as "unset"; the first enemy is the nearest until a closer one follows.
                if (min == -1) { min = Vector3.Distance(EnemyAlls[i].transform.position, Self.postation); BoosEnemy = EnemyAlls[i]; }
                if (Vector3.Distance(EnemyAlls[i].transform.position, Self.postation) < min)
                {
                    min = Vector3.Distance(EnemyAlls[i].transform.position, Self.postation);
                    BoosEnemy = EnemyAlls[i];
                }
                // Any Boos overrides distance: it becomes BoosEnemy and the scan stops, so the
                // first Boos in list order wins.
                if (EnemyAlls[i].GetComponent<Boos>() != null)
                {
                    BoosEnemy = EnemyAlls[i];
                    return;
                }
            }
    }
    /// <summary>
    /// Returns the entry closest to youPos, using the same -1 unset marker as Update, or null when
    /// EnemyAlls is empty. Unlike Update, it gives a Boos no priority.
    /// </summary>
    public GameObject NearstEnemy(Vector3 youPos)//最近的生命周围判定
    {
        GameObject obj = null;
        float min = -1;
        for (int i = 0; i < EnemyAlls.Count; i++)
        {
            if (min == -1)
            {
                min = Vector3.Distance(youPos, EnemyAlls[i].transform.position);
                obj = EnemyAlls[i];
            }
            if (Vector3.Distance(youPos, EnemyAlls[i].transform.position) < min)
            {
                min = Vector3.Distance(youPos, EnemyAlls[i].transform.position);
                obj = EnemyAlls[i];
            }
        }
        return obj;
    }
    /// <summary>
    /// Only objects with an Enemy component are listed. The list does not check for duplicates, so
    /// an enemy that collides twice is added twice.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.GetComponent<Enemy>() != null)
        {
            collision.collider.gameObject.GetComponent<Enemy>().see = true;
            EnemyAlls.Add(collision.collider.gameObject);
        }
    }
}
