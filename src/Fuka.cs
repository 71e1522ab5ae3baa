using UnityEngine;

/// <summary>
/// One spell card or non-spell of a boss: runs for AllTimes seconds while firing its pattern every
/// 射击速度 seconds, then destroys itself. Only a card whose HP runs out (Enemy) gives break drops.
/// </summary>
public class Fuka : MonoBehaviour
{
    public string Names;
    public float AllTimes;
    public float thistime;
    public float ThisHp;
    public bool isHaveEffect;
    public bool Do;
    public bool cantUseboob;
    public bool StandeFuka;
    public GameObject DmClass;
    public float 射击速度;
    public bool isSelfdm;
    public float ShootRadius;
    public float RadiusPlus;
    float beginShoot;

    public void begin(GameObject boss, Vector3 pos)
    {
        transform.position = pos;
        thistime = 0;
        Do = true;
    }

    private void Update()
    {
        if (!Do || !TimeOut.run) return;
        thistime += Global.Updatetime;
        if (thistime >= AllTimes)
        {// 时间耗尽，符卡结束，无收益
            Do = false;
            Destroy(gameObject);
            return;
        }
        if (DmClass == null) return;
        beginShoot -= Global.Updatetime;
        if (beginShoot <= 0)
        {
            beginShoot = 射击速度;
            float radiu = ShootRadius;
            if (isSelfdm)
            {
                radiu = Rad.Vector(transform.position, Self.postation);
            }
            else
            {
                ShootRadius += RadiusPlus;
            }
            Enemy.EnemyDmInit(Things.Get(DmClass), DmClass, transform.position, radiu);
        }
    }
}
