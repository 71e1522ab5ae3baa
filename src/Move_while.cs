/*
 * After fixed start times, ramps an Enemy's speed and heading away from the values captured in
 * Start. From When_speed on, Speed becomes ss + SpeedPlus while SpeedPlus grows by duce per
 * second, and Radius follows ff + FlagPlus in the same way from When_flag. Each ramp freezes once
 * its offset leaves its Min_Max range.
 */
using UnityEngine;

public class Move_while : MonoBehaviour
{
    public bool 变速 = true;
    public float When_speed;
    public float duce = 1;
    public Vector2 Min_Maxs = new Vector2(0, 10);
    public float SpeedPlus = 0;
    public bool ends = false;
    #region 变方向变量
    public bool 变方向 = true;
    public float When_flag;
    public float plus = 45;
    public Vector2 Min_Maxf = new Vector2(-360, 360);
    public float FlagPlus = 0;
    public bool endf = false;
    #endregion
    public float ss;
    public float ff;
    private void Start()
    {
        ss = GetComponent<Enemy>().Speed;
        ff = GetComponent<Enemy>().Radius;
    }
    void FixedUpdate()
    {
        float _speed = GetComponent<Enemy>().Speed;
        float _flag = GetComponent<Enemy>().Radius;
        if (变速 &&
            GetComponent<Enemy>().ThisTime > When_speed)
        {
            // The range check comes before the increment, so the last applied offset can sit just
            // inside the range while SpeedPlus itself has already passed it. With duce 1 and a
            // Stemptime of 0.02, SpeedPlus grows by 0.02 per step and freezes after about 500
            // steps at the default maximum of 10.
            if (SpeedPlus <= Min_Maxs.y && SpeedPlus >= Min_Maxs.x)
            {
                _speed = ss + SpeedPlus;
                SpeedPlus += duce * Global.Stemptime;
            }
        }
        if (变方向 &&
            GetComponent<Enemy>().ThisTime > When_flag)
        {
            // While the heading offset is out of range, Radius keeps its current value, including
            // any changes other components make.
            if (FlagPlus <= Min_Maxf.y && FlagPlus >= Min_Maxf.x)
            {
                _flag = ff + FlagPlus;
                FlagPlus += plus * Global.Stemptime;
            }
        }
        GetComponent<Enemy>().Speed = _speed;
        GetComponent<Enemy>().Radius = _flag;
    }
}
