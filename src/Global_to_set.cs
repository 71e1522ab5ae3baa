/*
 * Places the on-screen controls on the saved layout. UpdateSetting copies positions, scales and
 * colour from Global.Setting onto the joystick and its inner and centre parts, the directional pad
 * and the other buttons. ReUpdateSetting puts fixed default values on the same objects instead.
 * Both methods end by passing the joystick and the directional pad to Global.Setting.UpdateCtrl,
 * so that call sees the layout that was just applied.
 */
using UnityEngine;

public class Global_to_set : MonoBehaviour
{

    public GameObject 摇杆;
    public GameObject 摇杆内部;
    public GameObject 摇杆中心;
    public GameObject shoot;
    public GameObject heighspeed;
    public GameObject HPshowing;
    public GameObject 要领;
    public GameObject Pause;
    public GameObject 方向键;

    public void UpdateSetting()
    {
        摇杆.transform.localPosition = Global.Setting.YaoGan坐标;
        // The directional pad shares the joystick's position, so both controls sit on the same
        // spot.
        方向键.transform.localPosition = Global.Setting.YaoGan坐标;

        摇杆.transform.localScale = Global.Setting.YaoGan大小;
        // The pad's scale is the joystick scale divided by 60; the default joystick scale of 60
        // gives the pad a scale of 1.
        方向键.transform.localScale = Global.Setting.YaoGan大小 / 60;

        摇杆内部.transform.localScale = Global.Setting.YaoGan内部大小;

        // The same colour, alpha included, goes to all three joystick sprites, so each of these
        // objects needs a SpriteRenderer.
        摇杆.GetComponent<SpriteRenderer>().color = Global.Setting.YaoGan透明度;
        摇杆内部.GetComponent<SpriteRenderer>().color = Global.Setting.YaoGan透明度;
        摇杆中心.GetComponent<SpriteRenderer>().color = Global.Setting.YaoGan透明度;

        shoot.transform.localPosition = Global.Setting.Shoot坐标;
        shoot.transform.localScale = Global.Setting.Shoot大小;

        要领.transform.localPosition = Global.Setting.YaoLing坐标;
        要领.transform.localScale = Global.Setting.YaoLing大小;

        HPshowing.transform.localPosition = Global.Setting.Hptell坐标;
        HPshowing.transform.localScale = Global.Setting.Hptell大小;

        Pause.transform.localPosition = Global.Setting.Pause坐标;
        Pause.transform.localScale = Global.Setting.Pause大小;

        heighspeed.transform.localPosition = Global.Setting.gaosu坐标;
        heighspeed.transform.localScale = Global.Setting.gaosu大小;
        Global.Setting.UpdateCtrl(摇杆,方向键);
    }

    public void ReUpdateSetting()
    {
        // Unlike the other defaults, the joystick is set by world position at 20% of the canvas
        // pixel width and height; the pad then copies that position.
        摇杆.transform.position = Range.InCanvas_pos(0.2f, 0.2f, Global.UIz);
        方向键.transform.position = 摇杆.transform.position;

        摇杆.transform.localScale = new Vector3(60, 60, 1);
        方向键.transform.localScale = 摇杆.transform.localScale / 60;
        摇杆内部.transform.localScale = new Vector3(0.26f, 0.26f, 1);

        // The default is opaque white, which removes any saved transparency.
        摇杆.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        摇杆内部.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        摇杆中心.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        shoot.transform.localPosition = new Vector3(-274, -569, Global.UIz);
        shoot.transform.localScale = new Vector3(0.8f, 0.8f, 1);

        要领.transform.localPosition = new Vector3(-172, -620, Global.UIz);
        要领.transform.localScale = new Vector3(1, 1, 1);

        HPshowing.transform.localPosition = new Vector3(-208, 585, Global.UIz);
        HPshowing.transform.localScale = new Vector3(1, 1, 1);

        Pause.transform.localPosition = new Vector3(325, 601, Global.UIz);
        Pause.transform.localScale = new Vector3(1, 1, 1);

        heighspeed.transform.localPosition = new Vector3(-279, -286, Global.UIz);
        heighspeed.transform.localScale = new Vector3(1, 1, 1);
        Global.Setting.UpdateCtrl(摇杆, 方向键);
    }
}
