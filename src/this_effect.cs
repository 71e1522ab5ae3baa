/*
 * Gives a spawned effect sprite its start state and then animates it each frame until it expires.
 * Init resets rotation, color and scale and sets z to Global.EffectZ. Update then moves, fades,
 * shrinks and spins the sprite as its flags say. It hands the object back through
 * boobeffect.Destory or Things.Save once it is faint, collapsed or out of range.
 */
using UnityEngine;

/// <summary>
/// 特效专属脚本 请将此脚本绑定在所属特效上
/// </summary>
public class this_effect : MonoBehaviour
{
    public int Type;
    public bool RandomRadius=true;
    public Color oldcolor;
    public Vector3 oldscal;
    public Vector3 usescal;
    public Vector2 colorMM = new Vector2(0.01f, 999);
    public Vector2 ScalMM = new Vector2(1, 9999);
    public float RangeX;
    public float RangeY;
    public bool isMove;
    public float MoveFlag;
    public float MoveSpeed;
    float thisColorA;
    Vector3 thisSmallS;
    [Header("颜色衰减")]
    public byte[] colorDuce;
    public bool iscolorDuce;
    public float ducenums_percents;
    [Header("缩小")]
    public byte[] smalls;
    public bool istosmalls;
    public float smallspeed_percents;
    [Header("旋转")]
    public byte[] RadiusPlus;
    public bool isRadiusPlus;
    public float plus;
    [Header("随机缩放")]
    public byte[] RandomScal;
    public bool isRandomScal;
    public Vector2 ScalMax;
    public Vector2 ScalMin;
    Vector3 translatepos;
    [Header("摧毁时间")]
    public byte[] DesteryTime;
    public void Init()  //初始化角度 颜色 大小  显示
    {
        if (gameObject.GetComponent<boobeffect>() != null)
        {
            // Registers any boobeffect on the Self component of Self.This.
            Self.This.GetComponent<Self>().替身 = gameObject.GetComponent<boobeffect>();
        }
        if (RandomRadius)
        {
            gameObject.transform.localRotation = new Quaternion { eulerAngles = new Vector3(0, 0, Random.Range(0, 360)) };
        }
        gameObject.GetComponent<SpriteRenderer>().color = oldcolor;
        // Objects parented to Self.This keep oldscal, while others get it multiplied by
        // Global.BexX_Y.
        if (transform.parent != Self.This.transform)
        {
            usescal = oldscal * Global.BexX_Y;
        }
        else
        {
            usescal = oldscal;
        }
        gameObject.transform.localScale = usescal;
        // With neither fade nor shrink set, fading is switched on so the alpha test in Update can
        // end the effect.
        if (iscolorDuce == false && istosmalls == false)
        {
            iscolorDuce = true;
        }
        if (isRandomScal)
        {
           transform.localScale= new Vector3(Random.Range(ScalMin.x,ScalMax.x) * Global.BexX_Y, Random.Range(ScalMin.y, ScalMax.y) * Global.BexX_Y,1);
          usescal =  transform.localScale;
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, Global.EffectZ);

    }

    private void Update()
    {
        // Checked before the pause test, so a clear through Range returns effects even while
        // TimeOut.run is false.
        if (Range.close)
        {
            Things.Save(gameObject);
            return;
        }
        if (!TimeOut.run)
        {
            return;
        }
        // Alpha and scale are read before this frame's changes, so expiry is decided on the
        // previous frame's values.
        thisColorA = GetComponent<SpriteRenderer>().color.a;
         thisSmallS = transform.localScale;
        //移动
        if (isMove)
        {
            // Wraps in 360-degree steps into -180 to 180, so 270 becomes -90.
            while (MoveFlag>180)
            {
                MoveFlag -=360;
            }
            while (MoveFlag < -180)
            {
                MoveFlag +=360;
            }
             translatepos = To.TranslateRotation3_fast(MoveFlag);
            transform.position +=  Global.BexX_Y *MoveSpeed * translatepos *Global.FixeUpdate;
        }
        // 颜色衰减
        if (iscolorDuce)
        {
            GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, ducenums_percents) *Global.FixeUpdate;
        }
        // 缩小
        if (istosmalls)
        {
            
            // Shrinks by a share of oldscal each frame. With a value of 0.1, an effect whose scale
            // equals oldscal reaches zero after 10 frames.
            transform.localScale -= smallspeed_percents * oldscal;
        }
        // 旋转
        if (isRadiusPlus)
        {
            transform.localRotation = new Quaternion { eulerAngles = transform.localRotation.eulerAngles + new Vector3(0, 0, plus) };
        }


        // 吊销
        if (thisColorA < colorMM.x || thisSmallS.x <= 0f || thisSmallS.y<=0 ||Is.Outofrange(transform.position))
        {
            // Expires when alpha is below colorMM.x, either scale axis reaches zero, or
            // Is.Outofrange reports the position. Objects with a boobeffect go through its Destory
            // instead of Things.Save.
            if (GetComponent<boobeffect>() != null)
            {
                GetComponent<boobeffect>().Destory();
            }
            else
            {
                Things.Save(gameObject);
            }
            return;
        }
    }
}
