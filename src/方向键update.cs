/*
 * Turns four direction buttons into an angle in degrees and an X,Y pair each fixed step. It counts
 * how many buttons are held and keeps only combinations without a conflict. It also repaints the
 * sprites in spritesA with Global.Setting.YaoGan透明度 when Time.time modulo 0.5 is at most
 * Global.Stemptime. obj holds the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class 方向键update : MonoBehaviour
{
    public static GameObject obj;
    public RectButton up, down, left, right;
    public SpriteRenderer[] spritesA;
    public float X, Y, radius;
    public int adds;
    public bool Use = true;

    public void Awake()
    {
        obj = gameObject;
    }
    // Use this for initialization
    public void Start()
    {
        Use = true;
    }

    void FixedUpdate()
    {
        if (!Use)
        {
            return;
        }
        if(Time.time % 0.5f <= Global.Stemptime)
        {
            UpdateColor();
        }
        adds = 0;
        bool isup, isdown, isleft, isright;
        isup = up.is_ButtonTouched;
        isdown = down.is_ButtonTouched;
        isleft = left.is_ButtonTouched;
         isright = right.is_ButtonTouched;
        if (isup)
        {
            adds++;
        }
        if (isdown)
        {
            adds++;
        }
        if (isleft)
        {
            adds++;
        }
        if (isright)
        {
            adds++;
        }
        // -1 marks no direction; no case assigns it, since every angle used is a multiple of 45
        // from -135 to 180.
        radius = -1;
        // Zero or four held fall through the switch and give 0,0.
        switch (adds)
        {
            case 1:
                if (isup)
                {
                    radius = 90;
                }else if (isdown)
                {
                    radius = -90;
                }else if (isleft)
                {
                    radius = 180;
                }else if (isright)
                {
                    radius = 0;
                }
                break;
            // Opposite pairs such as up and down match no branch and leave -1, so they give 0,0.
            case 2:
                if (isup && isleft)//左上
                {
                    radius = 135;

                }else if (isup && isright)//右上
                {
                    radius = 45;
                }else if (isdown && isleft)//左下
                {
                    radius = -135f;
                }
                else if (isdown && isright)//右下
                {
                    radius = -45;
                }
                break;
            // With three held, the opposite pair cancels and the odd one decides; left, right and
            // up give 90.
            case 3:
                if(isleft && isright && isup)//上
                {
                    radius = 90;
                }else if(isleft && isright && isdown)//下
                {
                    radius = -90;
                }else if(isup && isdown && isleft)//左
                {
                    radius = 180;
                }else if(isup && isdown && isright)//右
                {
                    radius = 0;
                }
                break;
        }
        if (radius != -1)
        {
            X = To.TranslateRotation2(radius).x;
            Y = To.TranslateRotation2(radius).y;
        }
        else
        {
            X = 0;
            Y = 0;
        }
    }
    void UpdateColor()
    {
        for (int i = 0; i < spritesA.Length; i++)
        {
            spritesA[i].color = Global.Setting.YaoGan透明度;
        }
    }
}
