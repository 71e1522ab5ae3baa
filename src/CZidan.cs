/*
 * Player bullet with two phases. First it sticks to the player's position plus 偏移 while its sprite
 * frames advance. Once the last frame shows, it flies along Radiu with growing speed. It returns
 * to the pool when it leaves range, and it damages a visible Enemy on every physics step of
 * contact.
 */
using UnityEngine;
using static To;
using static Global.Game;
using static Things;
using static TimeOut;
using static Global;
using static Self;
using static Is;

public class CZidan : MonoBehaviour
{
    public float Radiu;
    public float SpeedPlus;
    float OldDemegeduce;
    public float Damege;
    public float Scals = 1;
    float Speed;
    public Vector3 OldScals;
    public bool Changeed;
    public float mid_time = 0.5f;
    public Vector2 偏移;
    public SpriteRenderer sprite;
    public Sprite[] ImageList;
    public float Thistime;
    public bool Ready;
    public Vector3 Rotation;

    /// <summary>
    /// OldDemegeduce keeps the base damage because OnCollisionStay2D overwrites Damege on each
    /// contact.
    /// </summary>
    public  void Init(Vector3 pos, float radius, float Speedds, float Dameges, float scals=1)
    {
        Radiu = radius;
        Speed = Speedds;
        Damege = Dameges;
        OldDemegeduce = Damege;
        transform.position = new Vector3(pos.x + 偏移.x, pos.y + 偏移.y, ZidanZ);
        gameObject.layer = 9;
        Scals = scals;
        Changeed = false;
        sprite.sprite = ImageList[0];
        Thistime = 0;

        // The rotation uses the raw angle, and then Radiu is wrapped into (-180, 180]: 540 becomes
        // 180 and -190 becomes 170.
        transform.rotation = new Quaternion() { eulerAngles = To.Rotation(Radiu) };
        while (Radiu > 180)
        {
            Radiu -= 360;
        }
        while (Radiu < -180)
        {
            Radiu += 360;
        }
    }
    public void FixedUpdate()
    {
        // The bullet is re-parented under ShootList on every fixed step, even while time is
        // stopped.
        if (transform.parent != GlobalTool.ShootList)
            transform.SetParent(GlobalTool.ShootList);
        if (TimeOut.run == false) return;
        Thistime += Global.Stemptime;
        // The frame index is Thistime / mid_time, clamped to the last frame. With mid_time 0.5 and
        // three images, frame 2 is reached at 1 s, which sets Ready.
        sprite.sprite = ImageList[(int)(Thistime/mid_time)>= ImageList.Length?ImageList.Length-1:(int)(Thistime/mid_time)];
        Ready = sprite.sprite == ImageList[ImageList.Length-1];
        if (Ready)
        {
            Rotation = TranslateRotation3_fast(Radiu);
            gameObject.transform.position += new Vector3(Rotation.x * Speed * BexX_Y, Rotation.y * Speed * BexX_Y, 0);
            // Speed grows by SpeedPlus per second. Movement and scale are both multiplied by
            // BexX_Y.
            Speed += Global.Stemptime * SpeedPlus;
            transform.localScale = OldScals * Scals * BexX_Y;
        }
        else
        {
            transform.position = new Vector3(Self.postation.x + 偏移.x, Self.postation.y + 偏移.y, ZidanZ);
        }
        if (Is.OutofrangeZidan(transform.position))
        {
            // The scale drops the Scals factor before the object goes back to the pool through
            // Things.Save.
            transform.localScale = OldScals * BexX_Y;
            Things.Save(gameObject);          
        }
    }
    /// <summary>
    /// Stay, not Enter, so damage repeats on every physics step of contact. Before Ready the damage
    /// is half of OldDemegeduce.
    /// </summary>
    public void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.gameObject.GetComponent<Enemy>() != null)
        {
            if (collision.collider.gameObject.GetComponent<Enemy>().see == false) return;
            if (Ready)
            {
                Damege = OldDemegeduce;
            }
            else
            {
                Damege = OldDemegeduce*0.5f;
            }
            if (collision.collider.gameObject.GetComponent<Enemy>().替身!=null)
            {
                collision.collider.gameObject.GetComponent<Enemy>().替身.GetComponent<Enemy>().Hp -= Damege;
            }
            else
            {
                collision.collider.gameObject.GetComponent<Enemy>().Hp -= Damege;
            }
           
        }
     
    }
}
