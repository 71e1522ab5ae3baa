/*
 * Runs the settings screen. Drag controls tune three movement values, buttons pick one of five
 * control modes and toggle AutoBoob, OneLife and 高帧率模式, and help panels stay shown until the
 * player dismisses them one by one. Update applies the drag input and refreshes labels and button
 * colours every frame. After Back sets NextScence, Update runs the same two-effect transition and
 * scene load as the other menus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class setting_manager : MonoBehaviour {
    private LoadScence loadScence = new LoadScence();
    public Setting setting;
    public this_GlobalEffect PauseEffect;
    public this_GlobalEffect LoadImage;
    public this_动图 Load;
    [Space(20)]
    public Text 低速;
    public Text 高速, 限速, 最大移速值;
    public Drag_button_X disudb, gaosudb, xiansudb;
    [Space(20)]
    public Button button固定;
    public Button button自动, button方向, button触摸, button漫游;
    public Text settingButtonTage;

    public Color Toched, Disable;

    public GameObject Ctrl方向键, Ctrl摇杆;

    public GameObject[] Setting帮助文档;

    private string NextScence;
    private bool isload;
    /// <summary>
    /// Setup counts as done only when both Setting.InitUI and Setting.InitRange are set.
    /// main_button_manager also reads this to decide whether to blink its setting buttons.
    /// </summary>
    public static bool IsInit {
        get {
            if (!Setting.InitUI.Item || !Setting.InitRange.Item) return false;
            return true;
        }

    }
    public void Start() {
        PauseEffect.gameObject.SetActive(true);
        LoadImage.gameObject.SetActive(true);
        PauseEffect.Replay_End();
        LoadImage.Replay_End();
        // On a first visit every help panel is shown; otherwise the saved settings are loaded
        // through setting.读取存档.
        if (!IsInit) {
            for (int i = 0; i < Setting帮助文档.Length; i++) {
                Setting帮助文档[i].SetActive(true);
            }
        }
        else {
            setting.读取存档();
        }
    }
    public void Back() {
        NextScence = "Main";
    }
    public Image autoboobimage, onelifeimage, 高帧率image;
    public void Update() {
        settingButtonTage.text = SetThisTrans.GetNowTage();
        // Each drag control adds its Return() value times a rate, scaled by Global.Updatetime, so
        // holding it changes the value steadily over time rather than by a fixed step per frame.
        selfmove.MaxMoveSpeed.Item += xiansudb.Return() * 0.2f * Global.Updatetime;
        selfmove.HeighSpeedBex.Item += gaosudb.Return() * 0.1f * Global.Updatetime;
        selfmove.SlowSpeedBex.Item += disudb.Return() * 0.10f * Global.Updatetime;

        // Safety.Between is given 5 and 1 for the speed limit and 2 and 0.5 for the two
        // multipliers, and it runs after the drag input is applied.
        selfmove.MaxMoveSpeed.Item = Safety.Between(5f, 1f, selfmove.MaxMoveSpeed.Item);
        selfmove.HeighSpeedBex.Item = Safety.Between(2f, 0.5f, selfmove.HeighSpeedBex.Item);
        selfmove.SlowSpeedBex.Item = Safety.Between(2f, 0.5f, selfmove.SlowSpeedBex.Item);

        高速.text = "高速: " + selfmove.HeighSpeedBex.Item.ToString("f2");
        低速.text = "低速: " + selfmove.SlowSpeedBex.Item.ToString("f2");
        限速.text = "限速: " + selfmove.MaxMoveSpeed.Item.ToString("f2");
        // Example with HeighSpeedBex 1 and MaxMoveSpeed 3: the label shows selfmove.HEIGH * 3 *
        // Global.BexX_Y to three decimals.
        最大移速值.text = "最大限制移速(每帧):<color=orange> " + (selfmove.HEIGH * selfmove.HeighSpeedBex.Item
                      * selfmove.MaxMoveSpeed.Item * Global.BexX_Y).ToString("f3") + "单位</color>";

        Global.Setting.UpdateCtrl(Ctrl摇杆, Ctrl方向键);
        // Both controls share the joystick's position; the direction keys get one sixtieth of its
        // scale.
        Ctrl方向键.transform.position = Ctrl摇杆.transform.position;
        Ctrl方向键.transform.localScale = Ctrl摇杆.transform.localScale / 60;



        if (!isload && NextScence != null) {
            isload = true;
            PauseEffect.Replay_Star();
            LoadImage.Replay_Star();

        }

        if (isload && PauseEffect.Stared) {
            loadScence.Load(NextScence);
        }
        if (LoadImage.Work) {
            Load.begin = true;
        }
        else {
            Load.begin = false;
        }
        // Only the button whose index matches YaoGan轴设定 (0 to 4, set by SettingCtrl) is coloured
        // Toched; all others get Disable, and a value outside 0 to 4 lights none.
        if (Global.Setting.YaoGan轴设定 != 0) {
            button固定.image.color = Disable;
        }
        else {
            button固定.image.color = Toched;
        }
        if (Global.Setting.YaoGan轴设定 != 1) {
            button自动.image.color = Disable;
        }
        else {
            button自动.image.color = Toched;
        }
        if (Global.Setting.YaoGan轴设定 != 2) {
            button方向.image.color = Disable;
        }
        else {
            button方向.image.color = Toched;
        }
        if (Global.Setting.YaoGan轴设定 != 3) {
            button触摸.image.color = Disable;
        }
        else {
            button触摸.image.color = Toched;
        }if (Global.Setting.YaoGan轴设定 != 4) {
            button漫游.image.color = Disable;
        }
        else {
            button漫游.image.color = Toched;
        }
        if(Global.Stage.AutoBoob()) {
            autoboobimage.color = Toched;
        }
        else {
            autoboobimage.color = Disable;
        }

        // OneLife turns AutoBoob off on every frame that it is on, so the two cannot stay enabled
        // together.
        if (Global.Stage.OneLife()) {
            onelifeimage.color = Toched;
            Global.Stage.AutoBoob(false);
        }
        else {
            onelifeimage.color = Disable;
        }

        if(Global.高帧率模式.Item) {
            高帧率image.color = Toched;
        }
        else {
            高帧率image.color = Disable;
        }
    }

    public void SettingCtrl(int 设定) {
        Global.Setting.YaoGan轴设定 = 设定;
    }

    int helpIndex = 0;
    public void HideIt() {
        // Each call hides the next panel in array order; once all are hidden, further calls do
        // nothing.
        if (helpIndex < Setting帮助文档.Length) {
            Setting帮助文档[helpIndex++].SetActive(false);
        }
    }

    public void SetAutoBoobs() {
        Global.Stage.AutoBoob(!Global.Stage.AutoBoob());
    }

    public void SetOneLife() {
        Global.Stage.OneLife(!Global.Stage.OneLife());
        if (Global.Stage.OneLife()) {
            Global.Stage.AutoBoob(false);
        }
    }

    public void Setgaozhenlv() {
        Global.高帧率模式.Item = !Global.高帧率模式.Item;
    }
}
