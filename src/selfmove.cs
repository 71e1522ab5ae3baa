/*
 * Moves the player's Rigidbody2D each physics step, using the input mode set by
 * Global.Setting.YaoGan轴设定. The mode is either joystick or direction-key axes scaled by slow or
 * high speed, or a touch drag that follows the finger with a per-step cap. Every move is clamped
 * 10 units inside the Range bounds, then the sprite is chosen by horizontal direction. About every
 * 0.1 s it also toggles 判定点图标 by speed mode.
 */
using UnityEngine;
using static Global;

public class selfmove : MonoBehaviour
{
    /// <summary>
    /// MaxMoveSpeed is used only in the touch-drag cap, while the two multipliers scale both
    /// movement paths.
    /// </summary>
    public static datafloat MaxMoveSpeed = new datafloat("MaxMoveSpeed", 3f);
    public static datafloat SlowSpeedBex = new datafloat("SlowSpeedBex", 1f);
    public static datafloat HeighSpeedBex = new datafloat("HeighSpeedBex", 1f);
    [System.Serializable]
    public struct KeyInfo
    {
        public KeyCode keys;
        public bool on;
        public int keyCount;
    }

    /// <summary>
    /// Base speeds for slow and high mode. In touch mode their ratio, 3/7, shrinks the drag
    /// distance whenever high speed is off.
    /// </summary>
    public static float SlOW = 3f;
    public static float HEIGH = 7f;
    public int Ctrls;
    public float X, Y;
    public Vector2 帧移速限制;
    public Vector2 增加距离;
    public Vector2 移动角度转换;
    public Vector2 目标地点;
    public float 角度 = 0;
    public bool HeighSpeed { get { return TimeOut.HeighSpeed; } }
    public 摇杆update yaogan;
    public 方向键update fang;
    public GameObject[] 判定点图标;
    public GameRange range;

    void Start()
    {
        Ctrls = Global.Setting.YaoGan轴设定;
        transform.position = new Vector3(transform.position.x, transform.position.y, Global.ZjZ);
        range.ReadRange();
    }
    private Vector2 oldtouch;
    private void FixedUpdate()
    {
        if (!TimeOut.run)
        {
            return;
        }

        // True only in the first step of each 0.1 s window, so the icon check runs about ten times
        // a second.
        if (Time.time % 0.1f <= Stemptime)
        {
            ShowColiderPoint();
        }

        switch (Ctrls)
        {
            case 0:
            case 4:
            case 1:
                X = yaogan.X;
                Y = yaogan.Y;
                break;
            case 2:
                X = fang.X;
                Y = fang.Y;
                break;
            case 3:
                // Needs a touch on this step and on the previous one. The first step of a new
                // touch only records oldtouch, so the player does not jump by the distance from
                // where an earlier touch ended.
                if (oldtouch != Vector2.zero && Input.touches.Length != 0)
                {
                    增加距离 = Input.touches[0].position - oldtouch;
                    角度 = Rad.Vector(oldtouch, Input.touches[0].position);
                    移动角度转换 = To.TranslateRotation2_fast(角度);
                    // The cap follows the drag direction and is HEIGH times HeighSpeedBex times
                    // MaxMoveSpeed. For example, 7 × 1 × 3 = 21 times the direction vector with
                    // the multiplier at 1 and MaxMoveSpeed at 3.
                    帧移速限制 = 移动角度转换 * HEIGH * HeighSpeedBex.Item * MaxMoveSpeed.Item;
                    if (!TimeOut.HeighSpeed)
                    {
                        增加距离 *= (SlOW / HEIGH) * SlowSpeedBex.Item;
                    }
                    else
                    {
                        增加距离 *= HeighSpeedBex.Item;
                    }
                    // Each axis is clamped separately, and an oversized component is replaced by
                    // the cap's signed value for that axis.
                    if (Mathf.Abs(增加距离.x) > Mathf.Abs(帧移速限制.x))
                    {
                        增加距离.x = 帧移速限制.x;
                    }
                    if (Mathf.Abs(增加距离.y) > Mathf.Abs(帧移速限制.y))
                    {
                        增加距离.y = 帧移速限制.y;
                    }
                    目标地点 = GetComponent<Rigidbody2D>().position + 增加距离 * BexX_Y;
                    // Safety.Between2 receives max, min and value for each axis, keeping the
                    // target 10 units inside the Range bounds.
                    GetComponent<Rigidbody2D>().MovePosition(Safety.Between2(Range.Xmax - 10f, Range.Xmin + 10f, 目标地点.x, Range.Ymax - 10f, Range.Ymin + 10f, 目标地点.y));
                    CareterCarton_戳并();
                }
                else
                {
                    GetComponent<SelfInfor>().Selfsprite.sprite =
                        GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗;
                }

                oldtouch = Input.touches.Length == 0 ? Vector2.zero : Input.touches[0].position;
                return;
        }

        if (!TimeOut.HeighSpeed)
        {
            // Axis input moves by X,Y times 3 in slow mode or 7 in high mode, scaled by the
            // matching multiplier, Fix and BexX_Y. The same stick input therefore covers 7/3 times
            // the distance in high speed.
            目标地点 = GetComponent<Rigidbody2D>().position +
       new Vector2(X, Y) * SlOW * SlowSpeedBex.Item * Fix * BexX_Y;
        }
        else
        {
            目标地点 = GetComponent<Rigidbody2D>().position +
       new Vector2(X, Y) * HEIGH * HeighSpeedBex.Item * Fix * BexX_Y;
        }
        GetComponent<Rigidbody2D>().MovePosition(Safety.Between2(Range.Xmax - 10f, Range.Xmin + 10f, 目标地点.x, Range.Ymax - 10f, Range.Ymin + 10f, 目标地点.y));
        CareterCarton_轴();
    }

    void ShowColiderPoint()
    {
        if (!TimeOut.HeighSpeed)
        {
            for (int i = 0; i < 判定点图标.Length; i++)
            {
                if (!判定点图标[i].activeSelf)
                {
                    判定点图标[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < 判定点图标.Length; i++)
            {
                if (判定点图标[i].activeSelf)
                {
                    判定点图标[i].SetActive(false);
                }
            }
        }

        // When the player's y reaches Range.RangeY(0.65f), Range.PickGetPoint(0.2f) is called on
        // every check.
        if (transform.position.y >= Range.RangeY(0.65f))
        {
            Range.PickGetPoint(0.2f);
        }

    }

    void CareterCarton_轴()
    {
        if (X > 0)
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗right;
        }
        else if (X == 0)
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗;
        }
        else
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗left;
        }
    }

    void CareterCarton_戳并()
    {
        if (增加距离.x > 0)
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗right;
        }
        else if (增加距离.x < 0)
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗left;
        }
        else
        {
            GetComponent<SelfInfor>().Selfsprite.sprite =
            GetComponent<SelfInfor>().caretersource.Find(Game.careter).战斗;
        }

    }

}
