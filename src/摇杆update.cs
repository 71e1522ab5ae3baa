/*
 * Turns a touch into a knob position and an X,Y pair around the base yaogan, with the knob neibu
 * kept inside a circle of radius Insiderad. Global.Setting.YaoGan轴设定 picks the mode. Values 1 and
 * 4 hide the base, use a touch radius of 9999 and move the base to where the touch begins, and 4
 * also pulls the base toward a far touch. Other values use a visible base and a touch radius taken
 * from its scale. In the Setting scene the mode and radii are re-read every frame, so changes show
 * at once. obj holds the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class 摇杆update : MonoBehaviour
{
    public static GameObject obj;

    public bool Use;
    public GameObject yaogan, yaorange, neibu;
    public float TouchX, TouchY, Pointx, Pointy, TouchInX, TouchInY, X, Y, Touchrad, Insiderad, rad;
    Bool on = new Bool();
    bool Setting;

    public void Awake()
    {
        obj = gameObject;
    }
    // Start is called before the first frame update
    public void Start()
    {
        Use = true;
        if (Global.Setting.YaoGan轴设定 == 1 || Global.Setting.YaoGan轴设定 == 4)
        {
            yaogan.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
            Touchrad = 9999;
        }
        else
        {
            yaogan.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
            Touchrad = yaogan.transform.localScale.x * 5 * auto_size.ConstBexX_Ybetween;
        }
        // Insiderad is the touch radius formula scaled again by yaorange's x scale; for example,
        // base scale 10, constant 1 and yaorange 0.6 give 50 and then 30.
        Insiderad = yaogan.transform.localScale.x * 5 * auto_size.ConstBexX_Ybetween * yaorange.transform.localScale.x;
        // Compares scene handles, so Setting is true only when the active scene is the one named
        // Setting.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene() == UnityEngine.SceneManagement.SceneManager.GetSceneByName("Setting"))
        {
                Setting = true;
        }else
        {
            Setting = false;
        }
        }

    // Update is called once per frame
    void Update()
    {
        if (!Use)
        {
            return;
        }
        if (Setting)
        {
            if (Global.Setting.YaoGan轴设定 == 1 || Global.Setting.YaoGan轴设定 == 4)
            {
                yaogan.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                Touchrad = 9999;
            }
            else
            {
                // Here the visible base is fully opaque, against 0.5 alpha outside the Setting
                // scene.
                yaogan.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
                Touchrad = yaogan.transform.localScale.x * 5 * auto_size.ConstBexX_Ybetween;
            }
            Insiderad = yaogan.transform.localScale.x * 5 * yaorange.transform.localScale.x * auto_size.ConstBexX_Ybetween;
        }
        if (IsTouch.Begin(Touchrad, yaogan.transform.position))
        {
            if (Global.Setting.YaoGan轴设定 == 1 || Global.Setting.YaoGan轴设定 == 4)
            {
                Vector2 touch = IsTouch.OfOn(Touchrad, yaogan.transform.position).position;
                yaogan.transform.position = new Vector3(touch.x, touch.y, yaogan.transform.position.z);
            }
            on.Turn();
        }
        if (on.On)
        {
            if (IsTouch.On(Touchrad, yaogan.transform.position))
            {
                if (Global.Setting.YaoGan轴设定 == 4)
                {
                    Vector3 rot = To.TranslateRotation3_fast(Rad.Vector(new Vector2(yaogan.transform.position.x, yaogan.transform.position.y), IsTouch.OfOn(Touchrad, yaogan.transform.position).position));
                    // radd is To.Radius of base and touch divided by Insiderad, doubled, then
                    // raised to at least 1; with Insiderad 30 and a radius of 60 it is 4, so the
                    // base moves by rot times 4.
                    float radd = To.Radius(yaogan.transform.position, IsTouch.OfOn(Touchrad, yaogan.transform.position).position) / Insiderad* 2;
                                                                            if (radd < 1)
                                                                            {
                                                                                radd = 1;
                                                                            }
                    yaogan.transform.position = yaogan.transform.position + rot * radd;
                }
                    Vector2 touchpos = IsTouch.OfOn(Touchrad, yaogan.transform.position).position;
                TouchX = touchpos.x - yaogan.transform.position.x;
                TouchY = touchpos.y - yaogan.transform.position.y;
                // Each axis is passed on its own to Safety.Between with ±Insiderad, so the pair is
                // bounded per axis, not by the circle used for the knob.
                TouchInX = Safety.Between(Insiderad, -Insiderad, TouchX);
                TouchInY = Safety.Between(Insiderad, -Insiderad, TouchY);
                neibu.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 0.2f);
                if (Is.In(touchpos, Insiderad, yaogan.transform.position))
                {
                    neibu.transform.position = new Vector3(touchpos.x, touchpos.y, neibu.transform.position.z);
                }
                else
                {
                    // Outside the circle, the knob is scaled back onto it; an offset of (60,80)
                    // with Insiderad 50 gives length 100, rad2 0.5 and the knob at (30,40) from
                    // the base.
                    float rad2 = Insiderad / Mathf.Sqrt(TouchX * TouchX + TouchY * TouchY);
                    Pointx = TouchX * rad2 + yaogan.transform.position.x;
                    Pointy = TouchY * rad2 + yaogan.transform.position.y;
                    neibu.transform.position = new Vector3(Pointx, Pointy, neibu.transform.position.z);
                }
            }
            else
            {
                on.Turn();
            }
            // X and Y divide by Insiderad; with Insiderad 50, an x offset of 30 gives 0.6. On the
            // frame the touch ends, they reuse the offsets left from the previous frame.
            X = TouchInX / Insiderad;
            Y = TouchInY / Insiderad;
        }
        else
        {
            // With no drag, the knob returns to the base centre and every output is zeroed, so
            // readers see 0,0 at rest.
            neibu.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
            neibu.transform.localPosition = new Vector3(0, 0, 0);
            TouchX = 0;
            TouchY = 0;
            TouchInX = 0;
            TouchInY = 0;
            X = 0;
            Y = 0;
        }
    }
}
