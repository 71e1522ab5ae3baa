/*
 * Links the settings screen to stored settings. 读取存档 loads Global.Setting from file and applies it
 * through Global_to_set. 保存存档 saves the current layout, flushes PlayerPrefs and sets InitUI.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public static databool InitUI = new databool("InitUI", false), InitRange = new databool("InitRange", false);
    public set_to_Global set;
    public Global_to_set global;

    public void 读取存档()
    {
        Global.Setting.ReadFromFile();
        global.UpdateSetting();
    }
    public void 保存存档()
    {
        set.Save();
        Global.Setting.Save();
        PlayerPrefs.Save();
        InitUI.Item = true;
    }
}
