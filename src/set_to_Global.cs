/*
 * Reads the current transforms of the on-screen controls back into Global.Setting, the opposite of
 * Global_to_set.UpdateSetting. The colour is taken from the inner joystick part through
 * ImageOf.GameObject and is later applied to all three joystick parts. The directional pad is not
 * stored, because applying a layout derives it from the joystick values.
 */
using UnityEngine;

public class set_to_Global : MonoBehaviour
{
    public GameObject 摇杆;
    public GameObject 摇杆内部;
    public GameObject shoot;
    public GameObject heighspeed;
    public GameObject HPshowing;
    public GameObject 要领;
    public GameObject Pause;
    public void Save()
    {
        Global.Setting.YaoGan坐标 = 摇杆.transform.localPosition;
        Global.Setting.YaoGan大小 = 摇杆.transform.localScale;
        Global.Setting.YaoGan透明度 = ImageOf.GameObject(摇杆内部);
        Global.Setting.YaoGan内部大小 = 摇杆内部.transform.localScale;

        Global.Setting.Shoot坐标 = shoot.transform.localPosition;
        Global.Setting.Shoot大小 = shoot.transform.localScale;

        Global.Setting.YaoLing坐标 = 要领.transform.localPosition;
        Global.Setting.YaoLing大小 = 要领.transform.localScale;

        Global.Setting.Hptell坐标 = HPshowing.transform.localPosition;
        Global.Setting.Hptell大小 = HPshowing.transform.localScale;

        Global.Setting.Pause坐标 = Pause.transform.localPosition;
        Global.Setting.Pause大小 = Pause.transform.localScale;

        Global.Setting.gaosu坐标 = heighspeed.transform.localPosition;
        Global.Setting.gaosu大小 = heighspeed.transform.localScale;
    }
}
