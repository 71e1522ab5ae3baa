// The host's stand-in for the "Setting" scene file, and the on-screen controls it shares with
// "Game". Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.scrips.Tools;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The on-screen controls, placed where Global_to_set.ReUpdateSetting puts them.</summary>
        class Controls
        {
            /// <summary>
            /// MakeControls fills every field, and Layout hands these objects to set_to_Global and
            /// Global_to_set.
            /// </summary>
            public GameObject 摇杆, 摇杆内部, 摇杆中心, 方向键, shoot, heighspeed, HPshowing, 要领, Pause;
            /// <summary>
            /// Builds a new six-element array on every read. 摇杆内部, 摇杆中心 and 方向键 are left out; the
            /// first two are children of 摇杆.
            /// </summary>
            public GameObject[] All => new[] { 摇杆, shoot, heighspeed, HPshowing, 要领, Pause };
        }

        static Controls MakeControls(Transform ui)
        {
            var c = new Controls();
            // The stick and the direction pad are both placed at (−216, −384), one over the other.
            var stick = Spr("摇杆", ui, -216, -384, 60, null, typeof(摇杆update));
            c.摇杆 = stick.gameObject;
            c.摇杆内部 = Spr("摇杆内部", c.摇杆.transform, 0, 0, 0.26f).gameObject;
            c.摇杆中心 = Spr("摇杆中心", c.摇杆.transform, 0, 0, 0.2f).gameObject;
            var yaogan = c.摇杆.GetComponent<摇杆update>();
            yaogan.yaogan = c.摇杆; yaogan.yaorange = c.摇杆内部; yaogan.neibu = c.摇杆中心;

            c.方向键 = UI("方向键", ui, -216, -384, 240, 240, typeof(方向键update));
            var pad = c.方向键.GetComponent<方向键update>();
            // Each arrow is a RectButton with its own SpriteRenderer, set 80 units from the pad's
            // centre along one axis.
            RectButton Arrow(string name, float x, float y)
            {
                var go = UI(name, c.方向键.transform, x, y, 70, 70, typeof(RectButton));
                go.AddComponent<SpriteRenderer>().sprite = Art("方向键");
                return go.GetComponent<RectButton>();
            }
            pad.up = Arrow("上", 0, 80); pad.down = Arrow("下", 0, -80); pad.left = Arrow("左", -80, 0); pad.right = Arrow("右", 80, 0);
            // spritesA follows the order up, down, left, right, matching the pad's fields index
            // for index.
            pad.spritesA = Array.ConvertAll(new[] { pad.up, pad.down, pad.left, pad.right }, b => b.GetComponent<SpriteRenderer>());

            // Makes a canvas Image scaled evenly on x and y; when a label is given, a text child
            // the size of the control is added.
            GameObject Control(string name, float x, float y, float w, float h, float scale = 1, string label = null)
            {
                var go = Img(name, ui, x, y, w, h).gameObject;
                go.transform.localScale = new Vector3(scale, scale, 1);
                if (label != null) Txt(name + "文字", go.transform, 0, 0, label, 30, w, h);
                return go;
            }
            // At scale 0.8, the 120×120 fire button covers 96×96 canvas units.
            c.shoot = Control("开火", -274, -569, 120, 120, 0.8f, "开火");
            c.heighspeed = Control("高低速", -279, -286, 100, 100, 1, "高速");
            c.HPshowing = Control("HP栏", -208, 585, 300, 100);
            c.要领 = Control("技能", -172, -620, 100, 100, 1, "技能");
            c.Pause = Control("暂停", 325, 601, 60, 60, 1, "||");
            return c;
        }

        /// <summary>Setting with set_to_Global and Global_to_set on one object, over the controls.</summary>
        static Setting Layout(GameObject holder, Controls c)
        {
            // holder must already carry Setting, set_to_Global and Global_to_set, since
            // GetComponent returns null for a missing component. set_to_Global gets seven
            // controls, without 摇杆中心 and 方向键, while Global_to_set gets all nine.
            var setting = holder.GetComponent<Setting>();
            var set = setting.set = holder.GetComponent<set_to_Global>();
            set.摇杆 = c.摇杆; set.摇杆内部 = c.摇杆内部; set.shoot = c.shoot; set.heighspeed = c.heighspeed; set.HPshowing = c.HPshowing; set.要领 = c.要领; set.Pause = c.Pause;
            var global = setting.global = holder.GetComponent<Global_to_set>();
            global.摇杆 = c.摇杆; global.摇杆内部 = c.摇杆内部; global.摇杆中心 = c.摇杆中心; global.方向键 = c.方向键; global.shoot = c.shoot;
            global.heighspeed = c.heighspeed; global.HPshowing = c.HPshowing; global.要领 = c.要领; global.Pause = c.Pause;
            return setting;
        }

        /// <summary>A slider handle: the bar object with the drag script, the knob as its Button child.</summary>
        static T Handle<T>(string name, Transform parent, float x, float y) where T : MonoBehaviour
        {
            // The 1×1 rect scaled by 200 shows as 200×200; the 0.3×0.3 knob inside it inherits
            // that scale and shows as 60×60.
            var bar = Img(name, parent, x, y, 1, 1, new Color(1, 1, 1, 0.3f), "滑条").gameObject;
            bar.transform.localScale = new Vector3(200, 200, 1);
            var knob = UI(name + "滑块", bar.transform, 0, 0, 0.3f, 0.3f);
            knob.AddComponent<Image>().sprite = Art("滑块");
            var button = knob.AddComponent<Button>();
            var drag = bar.AddComponent<T>();
            // Only the two drag types receive the knob and Rad 0.2; any other T is returned with
            // neither set.
            if (drag is Drag_button_X dx) { dx.button = button; dx.Rad = 0.2f; }
            if (drag is Drag_button_Y dy) { dy.button = button; dy.Rad = 0.2f; }
            return drag;
        }

        static void SettingScene()
        {
            var s = Screen();
            // One object carries the manager, the three components Layout reads and
            // Debug_GlobalSetting.
            var m = Obj("setting_manager", s.ui, 0, 0, typeof(setting_manager), typeof(Setting), typeof(set_to_Global), typeof(Global_to_set), typeof(Debug_GlobalSetting))
                .GetComponent<setting_manager>();
            m.PauseEffect = s.PauseEffect; m.LoadImage = s.LoadImage; m.Load = s.Load;
            m.Toched = new Color(0, 1, 0, 1); m.Disable = new Color(1, 1, 1, 0.3f);

            // UItree gets the home page as Main and the other two pages as children; all three are
            // full-canvas and start active. ChildenHide is a two-slot array left with default
            // entries.
            var tree = Obj("UItree", s.ui, 0, 0, typeof(UItree)).GetComponent<UItree>();
            var home = UI("设置主页", s.ui, 0, 0, 720, 1280).transform;
            var layout = UI("控件布局页", s.ui, 0, 0, 720, 1280).transform;
            var area = UI("版面页", s.ui, 0, 0, 720, 1280).transform;
            tree.Main = home.gameObject;
            tree.Childens = new[] { layout.gameObject, area.gameObject };
            tree.TransSize = new Vector2(720, 1280);
            tree.LoadSpeed = 0.1f;
            tree.ChildenHide = new Childenhideobj[2];

            // The home page: speeds, control mode, options.
            m.低速 = Txt("低速", home, -150, 450, "", 30);
            // Each speed label shares its row (y 450, 350, 250) with a slider handle at x 150.
            m.高速 = Txt("高速", home, -150, 350, "", 30);
            m.限速 = Txt("限速", home, -150, 250, "", 30);
            m.最大移速值 = Txt("最大移速值", home, 0, 170, "", 24, 600);
            m.disudb = Handle<Drag_button_X>("低速调节", home, 150, 450);
            m.gaosudb = Handle<Drag_button_X>("高速调节", home, 150, 350);
            m.xiansudb = Handle<Drag_button_X>("限速调节", home, 150, 250);
            string[] modes = { "固定", "自动", "方向", "触摸", "漫游" };
            // The mode buttons are laid out at x −280 + 140·i, that is from −280 to 280, and each
            // calls SettingCtrl with its index in modes.
            var modeButtons = Many(5, i => Btn("模式" + modes[i], home, -280 + 140 * i, 60, 120, 70, () => m.SettingCtrl(i), modes[i]));
            m.button固定 = modeButtons[0]; m.button自动 = modeButtons[1]; m.button方向 = modeButtons[2]; m.button触摸 = modeButtons[3]; m.button漫游 = modeButtons[4];
            // Only the Image component of each option button is kept in the manager.
            m.autoboobimage = Btn("自动技能", home, -200, -80, 200, 70, m.SetAutoBoobs, "自动技能").image;
            m.onelifeimage = Btn("一命模式", home, 0, -80, 200, 70, m.SetOneLife, "一命模式").image;
            m.高帧率image = Btn("高帧率", home, 200, -80, 200, 70, m.Setgaozhenlv, "高帧率").image;
            Btn("控件布局", home, -150, -250, 250, 80, () => tree.Goto(layout.gameObject), "控件布局");
            Btn("版面设置", home, 150, -250, 250, 80, () => tree.Goto(area.gameObject), "版面设置");
            Btn("返回", home, -250, 560, 160, 80, m.Back, "返回");

            // The control layout page: the controls, their editor handles, save and reset.
            var c = MakeControls(layout);
            m.Ctrl摇杆 = c.摇杆; m.Ctrl方向键 = c.方向键;
            // Layout runs on the manager's own object, which was created with the three components
            // it reads.
            var setting = m.setting = Layout(m.gameObject, c);
            var global = setting.global;
            // Each of the six controls gets a SetThisTrans and a Button that calls
            // ChangeDisplayThis; for the stick, images also lists its inner and centre parts.
            foreach (var control in c.All)
            {
                var trans = control.AddComponent<SetThisTrans>();
                trans.images = control == c.摇杆 ? new[] { c.摇杆, c.摇杆内部, c.摇杆中心 } : new[] { control };
                trans.RadiuScals = true;
                control.AddComponent<Button>().onClick.AddListener(trans.ChangeDisplayThis);
            }
            m.settingButtonTage = Txt("手势", layout, 0, 560, "", 24);
            var editor = Obj("控件编辑", layout, 150, -100, typeof(Auto_setting)).GetComponent<Auto_setting>();
            editor.manager = editor.gameObject;
            // The editor starts on the stick, with the stick's three parts as SetImageOf.
            editor.SetIt = c.摇杆;
            editor.SetImageOf = new[] { c.摇杆, c.摇杆内部, c.摇杆中心 };
            var sizeX = Handle<Drag_button_X>("宽度调节", editor.transform, 0, 150);
            var sizeY = Handle<Drag_button_X>("高度调节", editor.transform, 0, 50);
            var alpha = Handle<Drag_button_X>("透明度调节", editor.transform, 0, -50);
            // Width, height and alpha all use horizontal handles, and drag_Button_Ys is an empty
            // array rather than null.
            editor.setting_Size_X = new[] { sizeX.gameObject.AddComponent<setting_size_X>() };
            editor.setting_Size_Y = new[] { sizeY.gameObject.AddComponent<setting_size_Y>() };
            editor.setting_A = alpha.gameObject.AddComponent<Setting_a>();
            editor.drag_Button_Xes = new[] { sizeX, sizeY, alpha };
            editor.drag_Button_Ys = new Drag_button_Y[0];
            var mover = Img("位置拖动", editor.transform, 0, -150, 80, 80, null, "拖动").gameObject;
            mover.AddComponent<Button>();
            // The mover's Button gets no listener; AutoMove_button with Rad 40 and setting_pos sit
            // beside it.
            mover.AddComponent<AutoMove_button>().Rad = 40;
            editor.setting_Pos = mover.AddComponent<setting_pos>();
            // Key_in is pointed at the stick's transform.
            Obj("键盘移动", layout, 0, 0, typeof(Key_in)).GetComponent<Key_in>().posin = c.摇杆.transform;
            var save = Btn("保存", layout, 250, 450, 160, 80, setting.保存存档, "保存");
            // The if_in on the save button is given all six controls and a radius of 800.
            save.gameObject.AddComponent<if_in>().objects = c.All;
            save.GetComponent<if_in>().rad = 800;
            // Reset calls Global_to_set.ReUpdateSetting, the method whose placement the Controls
            // summary refers to.
            Btn("重置", layout, 250, 350, 160, 80, global.ReUpdateSetting, "重置");
            Btn("返回主页", layout, -250, 560, 160, 80, () => tree.Goback(home.gameObject), "返回");

            // The play-area page: fit, swap, full screen, size and position handles.
            var range = s.range;
            // s.range exists because Screen ran with gameRange true; the size and position handles
            // are vertical ones.
            range.size = Handle<Drag_button_Y>("版面大小", area, -150, 0);
            range.pos = Handle<Drag_button_Y>("版面位置", area, 150, 0);
            Btn("适配", area, -200, -300, 160, 80, range.SetGreatLoacte, "适配");
            Btn("横竖切换", area, 0, -300, 160, 80, range.SetHVTurn, "横竖切换");
            Btn("全屏", area, 200, -300, 160, 80, () => range.SetFullScreen(true), "全屏");
            Btn("保存版面", area, 0, -420, 200, 80, range.SaveRange, "保存版面");
            // Both sub-pages return to the home page through tree.Goback.
            Btn("返回主页", area, -250, 560, 160, 80, () => tree.Goback(home.gameObject), "返回");

            // Help pages, shown until both layouts have been saved once.
            m.Setting帮助文档 = Many(2, i =>
            {
                // The help pages are built last, so they follow everything else among the canvas's
                // children and draw over it. Both start inactive and close through m.HideIt.
                var page = Img("帮助文档" + (i + 1), s.ui, 0, 0, 720, 1280, new Color(0, 0, 0, 0.8f)).gameObject;
                Txt("帮助文字" + (i + 1), page.transform, 0, 100, i == 0 ? "拖动滑条调节移速" : "在控件布局中摆放控件", 30, 600);
                Btn("知道了", page.transform, 0, -300, 200, 80, m.HideIt, "知道了");
                page.SetActive(false);
                return page;
            });
        }
    }
}
