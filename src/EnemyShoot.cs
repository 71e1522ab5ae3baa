/*
 * Fires on a per-difficulty timer once the enemy is visible. Each interval it rolls a hit chance,
 * then either aims at the player or fires at ShootRadius and advances that angle by RadiusPlus.
 * Bullets go through Enemy.EnemyDmInit.
 */
using UnityEngine;
using static Rad;
using static To;
using static Things;
using static Self;
using static Global;
using static To;
using System;
using static Range;
using static Global.Stage;
using Random = UnityEngine.Random;

public class EnemyShoot : MonoBehaviour
{
    public int DiffcultTage;
    public GameObject DmClass;
    public float 开始射击时间;
    public float[] 射击速度;
    public float[] 成功率_100Max;
    public bool isSelfdm;
    public byte[] Other;
    public float ShootRadius;
    public float RadiusPlus;
    public float beginShoot;

    public bool 低空射击;
    
    public void Start()
    {
        // The delay is counted from the enemy's age. If it has already passed, one interval is
        // added once: start 1, age 1.3 and interval 0.5 give 0.2.
        beginShoot = 开始射击时间 - GetComponent<Enemy>().ThisTime;
        if (beginShoot < 0)
        {
            beginShoot += 射击速度[DiffcultTage];
        }
    }

    private void Update()
    {
        if (TimeOut.run == false) return;
        if (!GetComponent<Enemy>().see) return;

        // Unless 低空射击 is set, below RangeY(0.3f) the timer also stops counting down.
        if (!低空射击 && transform.position.y < Range.RangeY(0.3f)) return;
        
        if (beginShoot <= 0)
        {
            beginShoot = 射击速度[DiffcultTage];
            // Range(0,100) gives 0..99 with "<", so a rate of 100 always fires and 0 never does.
            if (Random.Range(0, 100) < 成功率_100Max[DiffcultTage])
            {
                if (isSelfdm)
                {
                    Shoot(Vector(transform.position, Self.postation));
                }
                else
                {
                    Shoot(ShootRadius);
                    ShootRadius+= RadiusPlus;
                }
            }
        }
        else
        {
            beginShoot -= Global.Updatetime;
        }
    }

    private void Shoot(float radiu)
    {
        Enemy.EnemyDmInit(Things.Get(DmClass), DmClass, transform.position, radiu);
    }
}
