/*
 * Steers an Enemy toward target points. Goto stores a target clamped by Range.InRange, points the
 * Enemy at it, zeroes its speed and records the distance Long. Each FixedUpdate speeds up while
 * more than FixHalf of Long remains, slows down once within duceLong, clamps the speed to
 * Min_Max_Speed, and stops within FixRange. Once the Star target is reached, YetStar starts a
 * schedule: every 随机速度 seconds it picks a new target, either at random inside the Xmax_min and
 * Ymax_min ranges or from points, until endtime sends the Enemy to End.
 */
using UnityEngine;

public class Move_at : MonoBehaviour
{
    public bool YetStar = false;
    private float yetstartime;
    public float FixRange = 10;
    public float FixHalf = .4f;
    Vector2 GotoPos;
    [Header("顶点不为1开始活动")]
    public Vector2[] points;
    public bool 使用连续随机;
    [Space(20)]
    public Vector2 Star = new Vector2(.5f, .7f);
    public float endtime = 30;
    public Vector2 End = new Vector2(.5f, 3f);
    public Vector2 Xmax_min = new Vector2(.8f, .2f);
    public Vector2 Ymax_min = new Vector2(.8f, .6f);
    public float 随机速度 = 2;
    Vector2 Now;
    Vector2 Tor;
    int moveties = 0;
    float Long;
    float Show_Long;
    public bool Ends = false;
    public bool Dofirst = false;
    [Space(20)]
    public Vector2 Min_Max_Speed = new Vector2(0, 4);
    public float speed_plus_s = 4;
    public float 减速距离;
    float duceLong = 0;
    public void Start()
    {
        if (!Dofirst) Goto(Star);
    }
    private void FixedUpdate()
    {
        // duceLong is recorded once, at the first step the speed reaches its maximum. It is the
        // distance covered while accelerating, so braking starts that same distance before the
        // target.
        if (duceLong == 0 && GetComponent<Enemy>().Speed == Min_Max_Speed.y)
        {
            duceLong = Long - Show_Long;
            减速距离 = duceLong;
        }
        Now = transform.position;
        if (Tor != Vector2.zero)
        {
            Show_Long = To.Radius(Now, Tor);
        }
        if (To.Radius(Now, Tor) > (Long * FixHalf) && Tor != Vector2.zero)
        {
            GetComponent<Enemy>().Speed += speed_plus_s * Global.Stemptime;
        }
        else
        {
            if (To.Radius(Now, Tor) <= duceLong)
            {
                GetComponent<Enemy>().Speed -= speed_plus_s * Global.Stemptime;
            }
        }
        GetComponent<Enemy>().Speed = Safety.Between(Min_Max_Speed.y, Min_Max_Speed.x, GetComponent<Enemy>().Speed);
        // The target counts as reached when the remaining distance lies within plus or minus
        // FixRange.
        if (Is.In(FixRange, Show_Long, -FixRange))
        {
            GetComponent<Enemy>().Speed = 0;
            GetComponent<Enemy>().Radius = -90;
            // Only reaching the Star target starts the timed retargeting, counted from
            // yetstartime.
            if (Tor == Range.InRange(Star))
            {
                YetStar = true;
                yetstartime = GetComponent<Enemy>().ThisTime;
            }
            // Clearing Tor turns off the acceleration above and stops Show_Long from being updated
            // until the next Goto.
            Tor = Vector2.zero;
        }
        else
        {
            if (GetComponent<Enemy>().Speed == 0)
            {
                // This gives a stalled Enemy a start in proportion to the distance left: at 80
                // units it gets 80 / 8 * 0.1 = 1.
                GetComponent<Enemy>().Speed = (Show_Long / 8) * 0.1f;
            }
        }
        if (!YetStar) return;
        if (!Ends)
            if (GetComponent<Enemy>().ThisTime > endtime)
            {
                Goto(End);
                Ends = true;
            }
        if (Ends) return;
        if (points.Length != 0)
            if (GetComponent<Enemy>().ThisTime - yetstartime >= moveties * 随机速度)
            {
                moveties += 1;
                if (使用连续随机)
                {
                    Goto(new Vector2(Random.Range(Xmax_min.y, Xmax_min.x), Random.Range(Ymax_min.y, Ymax_min.x)));
                }
                else
                {
                    Goto(points[Random.Range(0, points.Length)]);
                }
            }
    }
    public void Goto(Vector2 to)
    {
        GotoPos = to;
        // A zero target only records GotoPos, so Vector2.zero cannot be used as a real
        // destination.
        if (to == Vector2.zero) return;
        // A target already within FixRange is ignored, which keeps the current target and speed.
        if (Is.In(FixRange, To.Radius(Now, Range.InRange(to)), -FixRange))
        {
            return;
        }
        Dofirst = false;
        Now = transform.position;
        Tor = Range.InRange(to);
        GetComponent<Enemy>().Radius = Rad.Vector(Now, Tor);
        GetComponent<Enemy>().Speed = 0;
        Long = To.Radius(Now, Tor);
        Show_Long = To.Radius(Now, Tor);
    }
}
