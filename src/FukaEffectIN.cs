/*
 * Drives a timed effect that repeatedly rings the object Boos with moving particle objects until
 * allTimes runs out or Boos is destroyed. Begin_in arms it. Each FixedUpdate then waits
 * allNumsSpeed of TimeOut.Time between volleys. Each volley spawns pointer objects from Effect on
 * a circle of Radiu times Global.BexX_Y, passing each its angle and speed through this_effect.
 */
using UnityEngine;

public class FukaEffectIN : MonoBehaviour
{
    public GameObject Boos;  //符卡视频播放的根源 请设置
   
    public float Radiu=100;  //圆环半径

    public float allTimes=3; //符卡持续时间

    public bool begin;  //正在播放符卡

    public GameObject Effect;  //符卡只允许粒子弹

    public int pointer;//弹幕密度

    public float ZidanSpeed  ;  //子弹速度

    public float ZidanRadius ;  //子弹方位偏离角度

    public float allNumsSpeed;  //行为间隔时间

    float begintime;
    public float thistime;

    Vector2 Rotation;
    public void FixedUpdate()
    { 
        if (begin)
        {
            // The first active step records the start, and a begintime of zero means not yet
            // started.
            if(begintime==0)
            {
                begintime = TimeOut.Time;
            }
            // A volley fires only once more than allNumsSpeed has passed since the previous one,
            // with times measured from begintime.
            if(thistime+allNumsSpeed<TimeOut.Time-begintime)
            {
                thistime = TimeOut.Time - begintime;
                if (thistime>allTimes)
                {
                    Destroy(this.gameObject);
                    return;
                }
                // The !Boos test also catches a destroyed Unity object that is not yet a true
                // null.
                if(Boos==null||!Boos)
                {
                    Destroy(this.gameObject);
                    return;
                }
                for (int i = 0; i < pointer; i++)
                {
                    // The arguments are ints, so Random.Range returns an integer angle within
                    // slice i. With pointer 4 the slices are 90 wide and i=0 gives -180 to -91.
                    // The division truncates, so pointer 7 gives 51-degree slices that stop short
                    // of 180.
                    ZidanRadius = Random.Range(360 / pointer * i-180, 360 / pointer * (i + 1)-180);
                    while (ZidanRadius>180)
                    {
                        ZidanRadius -=180;
                    }
                    while (ZidanRadius < -180)
                    {
                        ZidanRadius +=180 ;
                    }
                    var a = Things.Get(Effect);
                    a.GetComponent<this_effect>().Init();
                    a.GetComponent<this_effect>().MoveFlag = ZidanRadius;
                    a.GetComponent<this_effect>().MoveSpeed = ZidanSpeed;
                        Rotation = To.TranslateRotation2(ZidanRadius);

                    // Spawns on the ring opposite the direction To.TranslateRotation2 returns, at
                    // 4 below the boss's z.
                    a.transform.position =
                        Boos.transform.position - new Vector3(
                            (Rotation * (Radiu * Global.BexX_Y)).x, (Rotation * (Radiu * Global.BexX_Y)).y, 4);
                }
            }
        }
        // Checked every step, so an instance without a parent ends up under GlobalTool.EffectList.
        if (transform.parent == null)
        {
            transform.SetParent(GlobalTool.EffectList);
        }
    }

    public void Begin_in(GameObject Boost,float alltimes)
    {
        begin = true;
        allTimes = alltimes;
        Boos = Boost;
    }
}
