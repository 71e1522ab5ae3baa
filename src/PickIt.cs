/*
 * Drives one pickup item. Init copies settings from a template item, then places, scales and
 * starts it. Update lets it fall with rising speed, and homes it on the player (Self.postation)
 * once Getin is set or Range.PickGet is on. After collection it shrinks while flying to the player
 * until its scale reaches zero. A collision with a SelfPickUp collider credits Gread, and Power
 * for power items, to the player's SelfInfor once. Test runs periodically to refresh the speed cap
 * and remove items outside the field. Removal goes through Things.Save and clears star, so Update
 * stays idle until the next Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using TMPro;
using UnityEngine.Rendering;
public class PickIt : MonoBehaviour {

    /// <summary>
    /// Homing angle toward the player; Test wraps it into -180..180.
    /// </summary>
    public float Radius = - 90;
    public float Speed = 1;
    public int PowerUp = 1;
    public int GreadsPoint = 100;
    public float ThisSpeed;
    public float ScalDuce_P = 0.05f;
    private Vector3 Rotation;
    public bool IsPowerPoint;
    public bool DestoryEd;
    public bool Getin;
    public Vector3 oldsc;
    public bool UseMusic = true;

    /// <summary>
    /// Marks a natural drop: counted into Global.Game.allput on spawn (only if inside the field)
    /// and into Global.Game.putin when collected.
    /// </summary>
    public bool 自然掉落;

    private bool star;
    public void Init(bool getin,
        bool usemusic, 
        bool 自然掉落s,
        int powerup,GameObject picitBase, Vector3 postion,int greads = 100)
    {// 函数：颗粒初始化
        PickIt p = picitBase.GetComponent<PickIt>();
        ScalDuce_P = p.ScalDuce_P;
        oldsc = p.oldsc;
        IsPowerPoint = p.IsPowerPoint;
        GreadsPoint = greads;
        PowerUp = powerup;
        DestoryEd = false;
        Getin = getin;
        UseMusic = usemusic;
        自然掉落 = 自然掉落s;


        Radius = 0;
        ThisSpeed = 0;
        transform.position = new  Vector3(postion.x,postion.y,Global.PicZ);
        transform.localScale = oldsc * Global.BexX_Y;
        transform.SetParent(GlobalTool.PowerList);

        if(自然掉落 && !Is.Outofrange(transform.position))
        {// 检查是否场内物品
            Global.Game.allput ++ ;

        }

        star = true;
        
    }





     

    private void Update()
    {// 主循环
        if (Range.close)
        {
            DestoryThis();
            return;
        }

        if(!star)
        {// 若初始化未完成，不执行主体函数
            return; 
        }
        if (!TimeOut.run)
        {// 若游戏暂停，则不继续执行
            return;
        }


        if (Range.PickGet)
        {
            Getin = true;
        }



        // Runs Test roughly every 0.3 s of game time; the window is one frame wide, so no check
        // is skipped.
        if (TimeOut.Time % 0.3f  <= Global.Updatetime)
        {// 定期更新颗粒速度并检查范围
            Test();
        }

        // Default heading is straight down; replaced below while shrinking or homing.
        Rotation = new Vector3(0, -1, 0); //设置默认旋转坐标



        if (DestoryEd)
        {// 此物体被销毁
            // Each frame removes ScalDuce_P of the base scale (times the frame factors), so with
            // 0.05 and unit factors the item vanishes after 20 frames.
            transform.localScale -= oldsc * Global.BexX_Y * Global.Fix * Global.FixeUpdate * ScalDuce_P;
            Radius = Rad.Vector(transform.position, Self.postation);

            Rotation = To.TranslateRotation2(Radius);

            if (transform.localScale.x <= 0 || transform.localScale.y <= 0)
            {// 当物体倍率小于0，执行销毁函数
                DestoryThis();
                return;
            }
        }
        else if(Getin)
        {
            Radius = Rad.Vector(gameObject.transform.position, Self.postation);

            Rotation = To.TranslateRotation2(Radius);
            // A fixed speed of 20 exceeds every cap Test assigns (2 to 5), so the acceleration
            // step below does nothing while homing.
            ThisSpeed = 20;

        }



        transform.position += Rotation * Global.BexX_Y * Global.Fix * ThisSpeed * Global.FixeUpdate;


        if (ThisSpeed < Speed)
        {// 速度在提升
            // Below the cap, speed grows by 2 per second of Updatetime plus 0.2% per frame; the
            // last step can overshoot the cap.
            ThisSpeed += 2 * Global.Updatetime;
            ThisSpeed *= 1.002f;
        }
    }

    private void Test()
    {// 判断自机



        // Wraps the angle into -180..180, e.g. 270 becomes -90.
        while (Radius > 180)
        {
            Radius -= 360;
        }
        while (Radius < -180)
        {
            Radius += 360;
        }

      

        // Caps depend on the player's fast mode, and power items always get 1 more than point
        // items.
        if (TimeOut.HeighSpeed)
        {// 设置自机是否为高速移动

            if (IsPowerPoint)
            {// 是power颗粒，给予5的速度
                Speed = 5;
            }
            else
            { // 非power颗粒，给予4的速度
                Speed = 4;
            }
        }
        else
        {
            if (IsPowerPoint)
            {// 是power颗粒，给予3的速度
                Speed = 3;
            }
            else
            { // 非power颗粒，给予2的速度
                Speed = 2;
            }
        }

        

    
        if (Is.OutofrangeDm(gameObject.transform.position))
        {// 超出范围则销毁
            DestoryThis();

            return;
        }

 
    }




    private void OnCollisionEnter2D(Collision2D collision)
    {// 碰撞事件

        if (collision.collider.GetComponent<SelfPickUp>() != null )
        {

           // Credits the player's SelfInfor taken from Self.This, not anything on the colliding
           // object.
           Destery(Self.This.GetComponent<Self>().self);
        }
    }

    private void Destery(SelfInfor self)
    {// 提升数值
        // DestoryEd guards against crediting twice if collisions repeat during the shrink
        // animation.
        if (!DestoryEd)
        {
            if( 自然掉落)
            {
                Global.Game.putin++;
            }
            DestoryEd = true;
            if (UseMusic)
            {// 播放获取颗粒的声音
                Effect.PickUpMusic();
            }

            self.Gread += GreadsPoint;
            if (IsPowerPoint)
            {// 判断是否大颗粒
                self.Power += PowerUp;
            }
        }
    }


    private void DestoryThis()
    {
        // Clearing star first keeps Update idle until Init runs again.
        star = false;
        Things.Save(gameObject);
    }

}
