/*
 * Drives an Enemy's sprite through four features, each switched on by its own flag, all running in
 * Update. Useradius spins the renderer's object. Use动图 cycles spriterlist on a countdown.
 * UseFlagimage picks the right, left or normal sprite from the parent Enemy's Radius. Use幻影 spawns
 * pooled 幻影 afterimages. The timers count down by Global.Updatetime, and when both sprite features
 * are on, the direction sprite is set later and wins for that frame.
 */
using UnityEngine;

public class 动态 : MonoBehaviour
{
    public SpriteRenderer EnemySpriterSource;
    [Header("动图渲染")]
    public bool Use动图;
    public Sprite[] spriterlist;
    public float 切换速度;
    [Header("方向渲染")]
    public bool UseFlagimage;
    public Sprite normal;
    public Sprite left;
    public Sprite right;
    [Header("特效渲染")]
    public bool Use幻影;
    public GameObject 幻影Object;
    public float 幻影生成速度;
    [Header("旋转渲染")]
    public bool Useradius;
    public float radiusPlusSpeed;
    private float 幻影计时;
    private float 切换计时;
    private int 帧序号;
    public void Awake()
    {
        if (this.GetComponent<Enemy>() != null)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                EnemySpriterSource = GetComponent<SpriteRenderer>();
            }
            // GetComponentInChildren also checks this object first, so its result differs from the
            // renderer found above only when this object has none.
            if (gameObject.transform.GetComponentInChildren<SpriteRenderer>() != null)
            {
                EnemySpriterSource = gameObject.transform.GetComponentInChildren<SpriteRenderer>();
            }
        }
    }
    void Update()
    {
        if (Useradius)
        {
            EnemySpriterSource.gameObject.transform.rotation = new Quaternion
            {
                eulerAngles = new Vector3(0, 0, EnemySpriterSource.gameObject.transform.rotation.eulerAngles.z +
                radiusPlusSpeed * Global.FixeUpdate)
            };
        }
        if (Use动图)
        {
            if (切换计时 <= 0)
            {
                切换计时 = 切换速度;
                // The index wraps before it is used, so shortening spriterlist at runtime cannot
                // index past its end.
                if (帧序号 >= spriterlist.Length)
                {
                    帧序号 = 0;
                }
                EnemySpriterSource.sprite = spriterlist[帧序号];
                帧序号++;
            }
            else
            {
                切换计时 -= Global.Updatetime;
            }
        }
        if (UseFlagimage)
        {
            float radius = GetComponentInParent<Enemy>().Radius;
            if (EnemySpriterSource != null)
            {
                // The right sprite covers angles above -45 up to 75, and the left sprite covers
                // -135 or below and above 105 up to 180. Any other angle, such as 90 or -90, shows
                // normal.
                if (radius <= 75 && radius > -45)
                {
                    EnemySpriterSource.sprite = right;
                }
                else
                {
                    if (radius <= -135 ||
                            (radius > 105 && radius <= 180)
                            )
                    {
                        EnemySpriterSource.sprite = left;
                    }
                    else
                    {
                        EnemySpriterSource.sprite = normal;
                    }
                }
            }
        }
        if (Use幻影)
        {
            if (幻影计时 <= 0)
            {
                幻影计时 = 幻影生成速度;
                GameObject g = Things.Get(幻影Object);
                g.GetComponent<幻影>().Init(EnemySpriterSource.sprite);
                g.transform.position = this.transform.position;
                // The scale multiplies in the parent's local scale, so this object needs a parent.
                g.transform.localScale = new Vector3(
                    this.transform.localScale.x * this.transform.parent.localScale.x,
                    this.transform.localScale.y * this.transform.parent.localScale.y,
                    1);
                g.transform.rotation = this.transform.rotation;
            }
            else
            {
                幻影计时 -= Global.Updatetime;
            }
        }
    }
}
