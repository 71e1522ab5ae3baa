// The host's stand-in for the game's scene files: each builder makes, in code, the objects a
// scene holds, linked and wired as the scripts expect. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Binds each of the four scene names to its builder; Program.Start calls this before
        /// LoadScene("Main"), so a name given to LoadScene has a builder only if it appears here.
        /// </summary>
        public static void Register()
        {
            EnginePlayer.RegisterScene("Main", MainScene);
            EnginePlayer.RegisterScene("Stage", StageScene);
            EnginePlayer.RegisterScene("Setting", SettingScene);
            EnginePlayer.RegisterScene("Game", GameScene);
        }

        /// <summary>What every scene has: camera, canvas with GlobalTool, play area and the screen transitions.</summary>
        class Common
        {
            public Canvas canvas;
            public Transform ui;
            public GlobalTool tool;
            public GameRange range;
            public this_GlobalEffect PauseEffect, LoadImage;
            public this_动图 Load;
            public Image imageChange;
            /// <summary>
            /// These initializers run on every new Common, so each Screen call, and with it each
            /// scene build, makes its own pair of sprites for the managers' loading text.
            /// </summary>
            public Sprite 加载中 = Art("加载中"), 异变发生中 = Art("异变发生中");
        }

        /// <summary>
        /// Builds the parts every scene shares in a fixed order: camera, canvas, play area, then
        /// the two faders. With gameRange false, range stays null and no GameRange exists; every
        /// builder here uses the default true.
        /// </summary>
        static Common Screen(bool gameRange = true)
        {
            var s = new Common();
            var camera = Obj("Main Camera", null, 360, 640, typeof(Camera)).GetComponent<Camera>();
            // x and y centre the camera on the 720×1280 canvas, which sits at (360, 640); z −1000
            // sets it back from the z = 0 plane.
            camera.transform.localPosition = new Vector3(360, 640, -1000);
            var canvasObj = UI("Canvas", null, 360, 640, 720, 1280, typeof(Canvas), typeof(GlobalTool), typeof(camera_in_canvas));
            s.ui = canvasObj.transform;
            s.canvas = canvasObj.GetComponent<Canvas>();
            s.tool = canvasObj.GetComponent<GlobalTool>();
            // GlobalTool and camera_in_canvas sit on the canvas object itself, but they reach the
            // canvas and camera only through these assignments.
            s.tool.canvas = s.canvas;
            s.tool.camerat = camera;
            canvasObj.GetComponent<camera_in_canvas>().canvas = s.canvas;
            canvasObj.GetComponent<camera_in_canvas>().cameras = camera;
            // The play area is made before the curtain and the faders, so those follow it among
            // the canvas's children and, by Unity UI's sibling order, draw over it.
            if (gameRange) s.range = PlayArea(s);

            var black = new Color(0, 0, 0, 1);
            var curtain = Img("转场幕布", s.ui, 0, 0, 720, 1280, black);
            s.PauseEffect = Fader("PauseEffect", s.ui, curtain);
            // Banner, text and icon start without a parent; Fader moves them under LoadImage and
            // keeps these coordinates as offsets. Once LoadImage is moved to (160, −560), the
            // icon's centre is at (−40, −560) and the text's centre is at (38.5, −560).
            var banner = Img("加载背景", null, 0, 0, 400, 100, black);
            s.imageChange = Img("加载文字", null, -121.5f, 0, 400, 100, Color.white, "加载中");
            var icon = Img("加载图标", null, -200, 0, 60, 60);
            s.LoadImage = Fader("LoadImage", s.ui, banner, s.imageChange, icon);
            s.LoadImage.transform.localPosition = new Vector3(160, -560, 0);
            // The animation script goes on the icon itself, which is one of the images LoadImage
            // fades.
            s.Load = icon.gameObject.AddComponent<this_动图>();
            s.Load.radiusDuceSpeed = 5;
            return s;
        }

        /// <summary>
        /// A screen transition over its images: closed they are transparent, open opaque, and each
        /// fixed step of the half second it takes adds or takes away 0.02 of alpha. Built inactive;
        /// the scene's manager turns it on.
        /// </summary>
        static this_GlobalEffect Fader(string name, Transform parent, params Image[] images)
        {
            var go = UI(name, parent, 0, 0, 720, 1280, typeof(this_GlobalEffect));
            var fx = go.GetComponent<this_GlobalEffect>();
            int n = images.Length;
            // With worldPositionStays false, SetParent keeps each image's local position and size,
            // so the coordinates it was made with become offsets inside the fader.
            foreach (var image in images) image.transform.SetParent(go.transform, false);
            fx.imagelist = images;
            fx.stoptime = 0.5f;
            // Every per-image array has length n, and index i refers to images[i]. Position and
            // size deltas are zero and the start and end copies are equal, so only alpha moves,
            // from Star_oldcolor 0 to End_oldcolor 1.
            fx.WidthAndHeighDuce = new Vector2[n];
            fx.posDucelist = new Vector2[n];
            fx.colorADucelist = Many(n, i => 0.02f);
            fx.Star_oldpos = Many(n, i => (Vector2)images[i].transform.localPosition);
            fx.End_oldpos = Many(n, i => (Vector2)images[i].transform.localPosition);
            fx.Star_oldwidandhei = Many(n, i => images[i].rectTransform.sizeDelta);
            fx.End_oldwidandhei = Many(n, i => images[i].rectTransform.sizeDelta);
            fx.Star_oldcolor = new float[n];
            fx.End_oldcolor = Many(n, i => 1f);
            fx.SelfInitED = true;
            // Each image keeps the RGB it was made with (a black curtain, white text); only alpha
            // drops, to the start value.
            foreach (var image in images) image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            // The fader is deactivated last, after every field is filled.
            go.SetActive(false);
            return fx;
        }

        /// <summary>GameRange with its black bars, and the Range that takes its bounds.</summary>
        static GameRange PlayArea(Common s)
        {
            var go = UI("GameRange", s.ui, 0, 0, 720, 1280, typeof(GameRange));
            var range = go.GetComponent<GameRange>();
            range.MainCanvas = s.canvas;
            // Range is a sibling of GameRange under the canvas, not its child; the two refer to
            // each other through rangeObj and canvas.
            range.rangeObj = Obj("Range", s.ui, 0, 0, typeof(Range)).GetComponent<Range>();
            range.rangeObj.canvas = range;
            var black = new Color(0, 0, 0, 1);
            // Each bar is canvas-sized and centred on one edge; for example, 黑边左 at x −360 spans
            // −720 to 0. Their y scale is then set to 0, so Program.Show counts none of them as
            // visible until that scale changes.
            range.Left = Img("黑边左", s.ui, -360, 0, 720, 1280, black).gameObject;
            range.Right = Img("黑边右", s.ui, 360, 0, 720, 1280, black).gameObject;
            range.Up = Img("黑边上", s.ui, 0, 640, 720, 1280, black).gameObject;
            range.Down = Img("黑边下", s.ui, 0, -640, 720, 1280, black).gameObject;
            foreach (var bar in new[] { range.Left, range.Right, range.Up, range.Down }) bar.transform.localScale = new Vector3(1, 0, 1);
            range.Centers = Obj("版面中心", go.transform);
            // Needs s.tool, which Screen assigns before it calls PlayArea.
            s.tool._range = range;
            return range;
        }

        static void MainScene()
        {
            var s = Screen();
            // The background is the first object this scene adds, so the manager's texts and
            // buttons follow it among the canvas's children.
            Img("背景", s.ui, 0, 0, 720, 1280, new Color(0.3f, 0.3f, 0.5f, 1)).gameObject.AddComponent<auto_pos_inCanvas>().canvas = s.canvas;
            var m = Obj("main_button_manager", s.ui, 0, 0, typeof(main_button_manager)).GetComponent<main_button_manager>();
            m.canvas = s.canvas;
            m.PauseEffect = s.PauseEffect; m.LoadImage = s.LoadImage; m.Load = s.Load; m.imagechange = s.imageChange;
            m.加载中 = s.加载中; m.异变发生中 = s.异变发生中;

            var title = Txt("标题", s.ui, 0, 400, "幻想弹幕", 65, 600, 120);
            title.gameObject.AddComponent<auto_size>();
            m.text = new[] { title };

            // Adds the caption as a child of b, named after it. Its TextButton points at the
            // manager object and holds orange (1, 0.5, 0) as newcolor, and it is returned for the
            // manager's fields.
            TextButton Label(Button b, string label)
            {
                var t = Txt(b.name + "文字", b.transform, 0, 0, label, 40, 240, 80);
                t.gameObject.AddComponent<TextButton>().Manager = m.gameObject;
                t.GetComponent<TextButton>().newcolor = new Color(1, 0.5f, 0, 1);
                return t.GetComponent<TextButton>();
            }
            // At x −480, a 240-wide button spans −600 to −360, wholly left of the canvas's ±360
            // edges. The rows are 100 apart, from y 100 down to −200.
            var start = Btn("开始", s.ui, -480, 100, 240, 80, m.Startgame);
            var setting = Btn("设置", s.ui, -480, 0, 240, 80, m.Setting);
            var help = Btn("帮助", s.ui, -480, -100, 240, 80, m.Help);
            var quit = Btn("退出", s.ui, -480, -200, 240, 80, m.Break);
            m.star = Label(start, "开始游戏"); m.setting = Label(setting, "设置"); m.help = Label(help, "帮助"); m.quite = Label(quit, "退出");
            // 按钮, WidthEnd_o and Duce are parallel arrays of four entries in the same button
            // order: start, setting, help, quit.
            m.按钮 = new[] { start.gameObject, setting.gameObject, help.gameObject, quit.gameObject };
            m.WidthEnd_o = new[] { 0.6f, 0.55f, 0.5f, 0.45f };
            m.Duce = new[] { 12f, 12f, 12f, 12f };
            m.Firstbutton = new[] { start };
            m.FirstSetting = new[] { setting };
            Btn("清除存档", s.ui, 250, -600, 200, 60, m.ClearGamePrefabs, "清除存档");

            // this_Text sits on the panel, but its text field points at the child label, which
            // starts empty.
            m.调试 = Img("调试", s.ui, 0, -350, 600, 200, new Color(0, 0, 0, 0.6f)).gameObject;
            var debugText = Txt("调试文字", m.调试.transform, 0, 0, "", 24, 600, 200);
            m.调试text = m.调试.AddComponent<this_Text>();
            m.调试text.text = debugText.gameObject;

            var fps = Txt("FPS", s.ui, 260, 620, "", 20, 200, 40);
            // ShowFPS is given the same Text component it sits beside.
            fps.gameObject.AddComponent<ShowFPS>().text = fps;
            var footer = Txt("提示", s.ui, 0, -620, "触摸按钮进入", 20, 400, 40);
            footer.gameObject.AddComponent<Auto_in_camera>().canvas = s.canvas;
            // hide_buttons lists only the footer itself, with half-transparent white as newcolor.
            var hide = footer.gameObject.AddComponent<hide_buttons>();
            hide.buttons = new[] { footer };
            hide.newcolor = new Color(1, 1, 1, 0.5f);
        }

        /// <summary>
        /// Builds one manager, five full-screen panels and their buttons. Every panel starts
        /// inactive, so none of their buttons shows until the manager activates a panel.
        /// </summary>
        static void StageScene()
        {
            var s = Screen();
            var m = Obj("stage_button_manager", s.ui, 0, 0, typeof(stage_button_manager)).GetComponent<stage_button_manager>();
            m.PauseEffect = s.PauseEffect; m.LoadImage = s.LoadImage; m.Load = s.Load; m.imageChange = s.imageChange;
            m.加载中 = s.加载中; m.异变发生中 = s.异变发生中;
            m.speeds = 20; m.speedplus = 1; m.speed = 15;
            GameObject Panel(string name)
            {
                // Each panel is a full-canvas child of the canvas and is deactivated as soon as it
                // is made.
                var p = UI(name, s.ui, 0, 0, 720, 1280);
                p.SetActive(false);
                return p;
            }
            m.First = Panel("First"); m.diff = Panel("diff"); m.ex = Panel("ex"); m.story = Panel("story"); m.choseChareter = Panel("choseChareter");

            var first = m.First.transform;
            // These lambdas read m.diff, m.ex and m.story only when clicked; those fields are
            // assigned just above.
            Btn("难度模式", first, 0, 300, 300, 80, () => m.gotoyear(m.diff), "难度模式");
            Btn("特殊模式", first, 0, 200, 300, 80, () => m.gotoyear(m.ex), "特殊模式");
            Btn("故事模式", first, 0, 100, 300, 80, () => m.gotoyear(m.story), "故事模式");
            Btn("继续游戏", first, 0, 0, 300, 80, m.ContiniuSaveStage, "继续游戏");
            var preview = Txt("存档预览", first, 0, -200, "", 24, 600, 200);
            preview.gameObject.AddComponent<texts>().text = preview;
            // The preview label carries both texts and stages_text_infor, the latter set to its
            // 展示预览 tag.
            preview.gameObject.AddComponent<stages_text_infor>().tage = stages_text_infor.Tage.展示预览;

            var locks = Obj("Stage_Lock", s.ui, 0, 0, typeof(Stage_Lock)).GetComponent<Stage_Lock>();
            string[] diffs = { "Easy", "Normal", "Hard", "Lunatic" };
            for (int i = 0; i < 4; i++)
            {
                // Makes a copy on each pass because a C# for-loop variable is shared by all
                // iterations; lambdas capturing i directly would all pass 4.
                int d = i;
                Btn(diffs[i], m.diff.transform, 0, 300 - 120 * i, 300, 100, () => m.StarStageBegin(d), diffs[i]);
            }
            // The difficulty buttons stand at y = 300 − 120·i, so Hard is at 60 and Lunatic at
            // −60. Each lock sits at x 170 on its button's row.
            locks.Hard = Img("锁Hard", m.diff.transform, 170, 60, 50, 50, null, "锁").gameObject;
            locks.Lunatic = Img("锁Lunatic", m.diff.transform, 170, -60, 50, 50, null, "锁").gameObject;

            string[] exs = { "Extra", "Phantom", "Special", "Final", "LastWord" };
            // Many's lambda parameter is fresh on each call, so no copy is needed; the buttons
            // pass 1 through 5, from Extra to LastWord.
            var exButtons = Many(5, i => Btn(exs[i], m.ex.transform, 0, 300 - 120 * i, 300, 100, () => m.StarStageBegin(i + 1), exs[i]).gameObject);
            // Stage_Lock gets the last four ex buttons; Extra, at index 0, is not given to it.
            locks.Ph = exButtons[1]; locks.Sp = exButtons[2]; locks.Fn = exButtons[3]; locks.Lw = exButtons[4];
            // Made after the ex buttons, so this 0.8-alpha cover draws over them.
            m.ex遮挡 = Img("ex遮挡", m.ex.transform, 0, 0, 720, 1280, new Color(0, 0, 0, 0.8f)).gameObject;
            Txt("ex遮挡文字", m.ex遮挡.transform, 0, 0, "通关Hard后开放", 40);

            Btn("Story_dfydt", m.story.transform, 0, 200, 300, 100, () => m.StarStageBegin(6), "故事");

            var choose = Obj("ChooseCareter", m.choseChareter.transform, 0, 0, typeof(ChooseCareter)).GetComponent<ChooseCareter>();
            choose.alls = 2; choose.speeds = 20; choose.speedplus = 1; choose.speed = 10; choose.Yset = 100;
            string[] names = { "博丽灵梦", "比那名居天子" };
            // Builds two cards, each starting inactive. On each card, machine buttons A and B sit
            // at x −100 and 100 (−100 + 200·k) and pass k, 0 or 1, to that card's own
            // switchCaretertaget.
            choose.c = Many(2, i =>
            {
                var card = Img("角色" + names[i], choose.transform, 0, 100, 400, 500, null, names[i]).gameObject;
                Txt("角色名" + names[i], card.transform, 0, 200, names[i], 36);
                var sw = card.AddComponent<switchCaretertaget>();
                sw.taget = Many(2, k => Btn("机体" + (char)('A' + k), card.transform, -100 + 200 * k, -200, 160, 80, () => sw.changetaget(k), "机体" + (char)('A' + k)));
                card.SetActive(false);
                return card;
            });
            Btn("下一个角色", m.choseChareter.transform, 300, 100, 80, 80, choose.toNextCareter, ">");
            Btn("上一个角色", m.choseChareter.transform, -300, 100, 80, 80, choose.toLastCareter, "<");
            Btn("开始", m.choseChareter.transform, 0, -400, 300, 100, () => m.StarteGames(choose), "开始");

            // Every panel gets the same top-left 返回 button at (−250, 560), and each one calls
            // FixedBack.
            foreach (var panel in new[] { m.First, m.diff, m.ex, m.story, m.choseChareter })
                Btn("返回", panel.transform, -250, 560, 160, 80, m.FixedBack, "返回");
        }
    }
}
