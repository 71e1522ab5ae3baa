/*
 * Enemy moves each frame along Radius at Speed through its Rigidbody2D and takes Zidan hit damage.
 * When Hp reaches 0 with no 替身, it fires its 自爆, removes the boss card, drops pickups (extra drops
 * and a bullet clear if it is a Fuka), and destroys itself. About every 0.25 s it culls itself
 * when out of range, parents itself and wraps Radius. EnemyDmInit passes bullet setup to whichever
 * bullet class the prefab carries.
 */
using System.Collections.Generic;
using UnityEngine;
using static Global;
using static GlobalTool;
using static Rad;
using static Range;
using static To;
using static Effect;
using static Things;
using UnityEngine.UI;
using static UnityEngine.Random;
using static UnityEngine.GameObject;
using UnityEngine.SceneManagement;
using static Is;
using static Effect;
using TMPro;
using UnityEngine.Video;
using static Self;
using static Enemy数量;
using static gameing_button_menager;
using static Boos;
using static Rad;
using static To;
using static UnityEngine.Vector3;
using static UnityEngine.Vector2;
using static happy;
using System;
using static BooB;
using UnityEngine.UI;
using TMPro;
using static UnityEngine.GameObject;
using static Effect;
using static Global.Game;
using static CZidan;
using Random = UnityEngine.Random;
public class Enemy : MonoBehaviour
{
    public Vector3 oldscal;
   
    public bool see;
    public float OldHp;
    public float Hp;
    public float Speed;
    public float Radius;
    public float ThisTime;
    public int PutPower;
    public GameObject 替身;
    /// <summary>
    /// A single static factor shared by all enemies. It is set to 0 or 1 right before each hit's
    /// damage is applied.
    /// </summary>
    static int Demagebex = 1;

    private Vector2 Rotation;


    private void Start()
    {
        oldscal = transform.localScale;
        
        gameObject.layer = 10;
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Global.EnemyZ);
        // Only x and y are scaled by BexX_Y; z keeps the prefab value.
        gameObject.transform.localScale = new Vector3(oldscal.x * Global.BexX_Y, oldscal.y * Global.BexX_Y, oldscal.z);
    }

    private void Update()
    {
        // While Range.close is set, every enemy destroys itself on its next frame.
        if (Range.close)
        {
            Destroy(gameObject);
            return;
        }

        if (TimeOut.run == false) return;
        ThisTime += Global.Updatetime;
        Rotation = To.TranslateRotation2(Radius);
        if (GetComponent<Rigidbody2D>() != null)
        {
            GetComponent<Rigidbody2D>().MovePosition(GetComponent<Rigidbody2D>().position + Rotation * Speed * Global.BexX_Y * Fix * Global.FixeUpdate);
        }
        // While 替身 is set, this enemy never dies here; hits are routed to the 替身 instead.
        if (Hp <= 0&&替身==null)
        {
            if (GetComponent<自爆>() != null)
            {
                GetComponent<自爆>().DesteryBoob();
            }
            if (GetComponent<Boos>() != null)
            {
                Destroy(GetComponent<Boos>().now当前符.gameObject);
            }
            Effect.Destory_at(gameObject.transform.position);
            // Range(0,100) > 25 holds for 26..99, a 74% chance. The point roll below (> 20) is
            // 79%.
            if (Random.Range(0, 100) > 25)
               Effect.Pick_Power(gameObject.transform.position, 30, 1);
            if (Random.Range(0, 100) > 20)
                Effect.Pick_Greads(gameObject.transform.position, 20, 100);
            if (PutPower != 0)
                Effect.Pick_Power(gameObject.transform.position, 30, PutPower);
            if (gameObject.GetComponent<Fuka>() != null)
            {
                // Runs 13 times (a = 12 down to 0). Each pass drops power and points independently
                // with a 59% chance each (rolls 41..99).
                for (int a = 12; a >= 0; a--)
                {
                    if (Random.Range(0, 100) > 40)
                        Effect.Pick_Power(gameObject.transform.position, 100, 1);
                    if (Random.Range(0, 100) > 40)
                        Effect.Pick_Greads(gameObject.transform.position, 100, 100);
                }
                Range.ClearDm_GetGread(0.2f);
            }
            Destroy(gameObject);
            return;
        }
        // True only in frames within one Updatetime past a multiple of 0.25 s of TimeOut.Time, so
        // these checks run periodically rather than every frame.
        if (TimeOut.Time % 0.25f < Global.Updatetime)
        {
            // 出界判断
            if (see == true)
            {
                // Enemies with see false are never culled by range.
                if (Is.OutofrangeEnemy(transform.position))
                {
                    Destroy(gameObject);
                    return;
                }
            }
            // 设置父集
            if (transform.parent == null)
                transform.SetParent(GlobalTool.EnemyList);
            //  定位
            while (Radius > 180)
            {
                Radius -= 360;
            }
            while (Radius < -180)
            {
                Radius += 360;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (see == false) return;
        if (collision.collider.gameObject.GetComponent<Zidan>() == null && collision.collider.gameObject.GetComponent<CZidan>() == null) return;
        //处理击中
        Effect.Hit_in(collision.collider.gameObject.transform.position);
        if (collision.collider.gameObject.GetComponent<Zidan>() != null)
        {
            // A 穿透几率 of 0 always consumes the bullet. At 30 the bullet is consumed on rolls
            // 31..99, which is 69%.
            if (collision.collider.gameObject.GetComponent<Zidan>().穿透几率 == 0 || Random.Range(0, 100) > collision.collider.gameObject.GetComponent<Zidan>().穿透几率)
            {
                Things.Save(collision.collider.gameObject);
            }
        }
        if (collision.collider.gameObject.GetComponent<BoobZidan>() == null)
        {
            //判断是否为boob
            Game.shootin++;
        }
        // Damage is zeroed when the boss is 无敌, or when a bomb bullet hits while CantUseboob is
        // set.
        if ((GetComponent<Boos>() != null && GetComponent<Boos>().无敌) || (collision.collider.gameObject.GetComponent<BoobZidan>() != null && BooB.CantUseboob))
        {
            Demagebex = 0;
        }
        else
        {
            Demagebex = 1;
        }
        //减少Hp
        if (collision.collider.gameObject.GetComponent<Zidan>() != null)
        {
            if (替身!=null)
            {
                替身.GetComponent<Enemy>().Hp -= collision.collider.gameObject.GetComponent<Zidan>().Damege * Demagebex;
            }
            else
            {
                Hp -= collision.collider.gameObject.GetComponent<Zidan>().Damege * Demagebex;
            }
        }
    }

    public void OnDestroy()
    {
        Enemy数量.Object.EnemyAlls.Remove(gameObject);
    }

    /// <summary>
    /// Checks the component types in order and only the first match is initialised. father is
    /// passed only to DmClass and SxClass. A prefab with none of these is left untouched.
    /// </summary>
    public static void EnemyDmInit(GameObject dm, GameObject eBase, Vector3 Lpos_Pos, float Radius_Flag, GameObject father = null)
    {
        if (dm.GetComponent<DmClass>() != null)
        {
            dm.GetComponent<DmClass>().Init(eBase, Lpos_Pos, Radius_Flag , father);
        }
        else if (dm.GetComponent<OxClass>() != null)
        {
            dm.GetComponent<OxClass>().Init(eBase, Lpos_Pos, Radius_Flag );
        }
        else if (dm.GetComponent<DmClassClass>() != null)
        {
            dm.GetComponent<DmClassClass>().Init(eBase, Lpos_Pos, Radius_Flag );
        }
        else if (dm.GetComponent<SxClass>() != null)
        {
            dm.GetComponent<SxClass>().Init(eBase, father, Lpos_Pos, Radius_Flag );
        }
    }
}
