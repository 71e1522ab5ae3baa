/*
 * Drives the menu scenes through typed input and checks the main menu animation, scene changes,
 * stage select locks, the continue preview and the settings pages. Each step names a widget and
 * acts on it through Do, Wait, Drag and Lift, then reads components, PlayerPrefs and Global state.
 * PlayerPrefs keys decide which path a click takes: with isFirstPlay set, 开始 opens stage select
 * instead of the help-mode game, and lock_Hard being present unlocks Extra. Steps inside one
 * method depend on the ones before them, because scene loads and saved settings carry over.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The menus, the settings and the menu widgets, from the host's scenes and typed input.</summary>
    public class MenuTests : Play
    {
        [Fact]
        public void MainMenu_SlidesButtons_ShrinksTitle_BlinksFirstRun_HelpShowsDebug_ClearWipesSaves()
        {
            // The start button's x is read before any waiting, so the later check can tell whether
            // it slid more than 100 units during the intro.
            var start = Obj("开始");
            float x = start.transform.position.x;
            Wait(1.5f);
            // After 1.5 s the title's auto_size component is expected to be gone, and its font
            // size to settle between 30 and 40.
            Assert.Null(Obj("标题").GetComponent<auto_size>());
            Assert.Equal(new Vector3(360, 640, -999), Obj("背景").transform.position);
            Assert.Equal(new Color(1, 1, 1, 0.5f), Get<Text>("提示").color);
            Assert.True(start.transform.position.x > x + 100);
            Assert.InRange(Get<Text>("标题").fontSize, 30, 40);
            var colors = new HashSet<Color>();
            // Twelve samples 0.1 s apart cover 1.2 s of blinking, so the set should hold exactly
            // the two blink colours, blue and white, and nothing else.
            for (int i = 0; i < 12; i++) { Wait(0.1f); colors.Add(start.GetComponent<Image>().color); }
            Assert.Equal(new HashSet<Color> { Color.blue, Color.white }, colors);

            // The debug panel is hidden by being pushed past z 1000 rather than deactivated; a
            // help click brings it to z -999, the background's depth, and a second click pushes it
            // back.
            Assert.True(Obj("调试").transform.position.z > 1000);
            Do("click 帮助");
            Assert.Equal(-999, Obj("调试").transform.position.z);
            Assert.Contains("分辨率:1280x720", Program_Show());
            Do("click 帮助");
            Assert.True(Obj("调试").transform.position.z > 1000);

            // Writing lock_Hard first gives the clear button a key to remove, so HasKey proves the
            // saves were actually wiped.
            PlayerPrefs.SetInt("lock_Hard", 0);
            Do("click 清除存档");
            Assert.False(PlayerPrefs.HasKey("lock_Hard"));
        }

        static string Program_Show() => Host.Program.Show();

        [Fact]
        public void Start_FirstRunPlaysHelpModeThenStageSelect_SettingAndQuit()
        {
            // With no isFirstPlay key the first start goes straight into the Game scene in help
            // mode at Lunatic and raises the first-play flag; the second start, after reloading
            // Main, opens stage select.
            Do("click 开始");
            Wait(1);
            Assert.Equal("Game", Scene);
            Assert.Equal((Global.Stage.GameStage.helpMode, Global.Stage.Diffcult.Lunatic), (Global.Game.StageP, Global.Game.StageDiffcult));
            Assert.True(gameing_button_menager.isFirstPlay);

            EnginePlayer.LoadScene("Main");
            Do("click 开始");
            Wait(1);
            Assert.Equal("Stage", Scene);
            Do("click 返回");
            Wait(1);
            Do("click 设置");
            Wait(1);
            Assert.Equal("Setting", Scene);
            Do("click 返回");
            Wait(1);
            Assert.Equal("Main", Scene);
            Do("click 退出");
            Wait(1);
            Assert.True(EnginePlayer.QuitRequested);
        }

        [Fact]
        public void StageSelect_LockedPickDoesNothing_OpenPickLeadsToGameWithCharacterAndShot()
        {
            // Any value for isFirstPlay skips the first-run help mode, so 开始 leads to stage
            // select.
            PlayerPrefs.SetString("isFirstPlay", "text");
            Do("click 开始");
            Wait(1);
            Do("click 特殊模式");
            Wait(1.5f);
            Assert.False(Obj("ex").activeSelf);
            Assert.True(Obj("ex遮挡").activeSelf);
            Do("click 难度模式");
            Wait(1.5f);
            // Without lock_Hard the Hard lock overlay stays up, and clicking Hard leaves the
            // character picker closed; Easy has no lock and opens it.
            Assert.True(Obj("锁Hard").activeSelf);
            Do("click Hard");
            Wait(1.5f);
            Assert.False(Obj("choseChareter").activeSelf);
            Do("click Easy");
            Wait(1.5f);
            Assert.True(Obj("choseChareter").activeSelf);
            Do("click 下一个角色");
            Wait(1);
            Do("click 机体B");
            Wait(0.1f);
            Do("click 开始");
            Wait(1.5f);
            Assert.Equal("Game", Scene);
            // The picked mode, difficulty, character and shot type all reach Global.Game, and the
            // shot index 1 from 机体B is also stored under CC.
            Assert.Equal((Global.Stage.GameStage.Diffcult, Global.Stage.Diffcult.Easy, Global.Game.Careter.比那名居天子, 1),
                (Global.Game.StageP, Global.Game.StageDiffcult, Global.Game.careter, Global.Game.Careter_Shootingtages));
            Assert.Equal(1, PlayerPrefs.GetInt("CC"));
        }

        [Fact]
        public void ClearingHard_OpensExtraAndLiftsItsCover()
        {
            PlayerPrefs.SetString("isFirstPlay", "text");
            // The presence of lock_Hard, whatever its value, is what counts as Hard cleared: the
            // Extra cover is already gone when stage select opens.
            PlayerPrefs.SetInt("lock_Hard", 0);
            Do("click 开始");
            Wait(1);
            Assert.False(Obj("ex遮挡").activeSelf);
            Do("click 特殊模式");
            Wait(1.5f);
            Do("click Extra");
            Wait(1.5f);
            Assert.True(Obj("choseChareter").activeSelf);
            Assert.Equal(Global.Stage.GameStage.Extra, Global.Game.StageP);
        }

        [Fact]
        public void Continue_WithoutSaveDoesNothing_WithSaveResumesWaveLivesAndScore()
        {
            PlayerPrefs.SetString("isFirstPlay", "text");
            Do("click 开始");
            Wait(1);
            Assert.Contains("没有保存的关卡", Get<Text>("存档预览").text);
            Do("click 继续游戏");
            Wait(1.5f);
            Assert.Equal("Stage", Scene);

            // A run is built and saved by hand at wave 2 with 1 life and 5000 score; the Stage
            // scene is then reloaded so its preview reads the new save.
            Global.Game.NewStage(Global.Stage.GameStage.Extra, Global.Stage.Diffcult.Lunatic, Global.Game.Careter.比那名居天子, 1);
            Global.Game.Stage面数 = 2; Global.Game.hps = 1; Global.Game.greads = 5000;
            Global.Game.FixedSaveStage();
            EnginePlayer.LoadScene("Stage");
            Wait(0.1f);
            Assert.Contains("第2波", Get<Text>("存档预览").text);
            Do("click 继续游戏");
            Wait(1.5f);
            Assert.Equal("Game", Scene);
            Wait(0.5f);
            var self = Get<SelfInfor>("自机");
            Assert.Equal((1, 5000), (self.Hp, self.Gread));
            // Wave count 2 maps to list index 1: the resumed stage starts its second wave and
            // leaves the first unstarted.
            Assert.True(Obj("Extra").GetComponent<StageClass>().Allstages[1].Started);
            Assert.False(Obj("Extra").GetComponent<StageClass>().Allstages[0].Started);
        }

        /// <summary>
        /// Returns a widget's position as a Vector2, dropping z so it can be added to screen
        /// offsets.
        /// </summary>
        static Vector2 At(string name) => Obj(name).transform.position;

        [Fact]
        public void Settings_DragHandlesClampedAndShown_ModesHighlighted_OptionsStored()
        {
            Do("click 设置");
            Wait(1);
            Assert.True(Obj("帮助文档1").activeSelf);
            // Two acknowledgements close both help pages that cover the settings screen on entry.
            Do("click 知道了", "click 知道了");
            Assert.False(Obj("帮助文档2").activeSelf);
            var knob = At("低速调节滑块");
            // Finger 1 stays down after the drag; partway through, the slow-speed factor is near
            // 1.1, and after a long hold it stops at 2 and the label shows it with two decimals.
            Drag(1, knob, knob + new Vector2(100, 0), 1);
            Assert.InRange(selfmove.SlowSpeedBex.Item, 1.05f, 1.15f);
            Wait(12);
            EnginePlayer.Lift(1);
            Wait(0.1f);
            Assert.Equal(2f, selfmove.SlowSpeedBex.Item);
            Assert.Equal("低速: 2.00", Get<Text>("低速").text);

            Do("click 模式方向");
            // Choosing the direction mode stores 2, lights its button green and dims the
            // fixed-mode button to alpha 0.3.
            Assert.Equal(2, Global.Setting.YaoGan轴设定);
            Assert.Equal(new Color(0, 1, 0, 1), Get<Image>("模式方向").color);
            Assert.Equal(new Color(1, 1, 1, 0.3f), Get<Image>("模式固定").color);
            Do("click 自动技能");
            Assert.True(Global.Stage.AutoBoob());
            // One-life mode and auto bomb are exclusive: turning one-life on switches auto bomb
            // off.
            Do("click 一命模式");
            Assert.True(Global.Stage.OneLife());
            Assert.False(Global.Stage.AutoBoob());
            Do("click 高帧率");
            // The high frame rate option starts on, so one click turns it off.
            Assert.False(Global.高帧率模式.Item);
        }

        [Fact]
        public void ControlLayout_GestureMove_Resize_Fade_Save_UsedByGame_Reset()
        {
            Do("click 设置");
            Wait(1);
            // Fixed-stick mode is chosen before the layout page opens; the reset layout later puts
            // the stick at (144, 256).
            Do("click 知道了", "click 知道了", "click 模式固定", "click 控件布局");
            Wait(1.5f);
            var stick = Obj("摇杆");
            Do("click 摇杆");
            Vector2 before = stick.transform.position;
            // Once the stick is selected, a drag anywhere moves it by the finger's own offset:
            // (650,700) to (610,760) is (-40, 60).
            Drag(5, new Vector2(650, 700), new Vector2(610, 760), 0.2f);
            EnginePlayer.Lift(5);
            Wait(0.1f);
            Assert.Equal(before + new Vector2(-40, 60), (Vector2)stick.transform.position);

            var width = At("宽度调节滑块");
            Drag(6, width, width + new Vector2(60, 0), 0.1f);
            EnginePlayer.Lift(6);
            Wait(0.1f);
            // The width slider stretches only x, so the stick's x scale grows past 60 while y
            // stays 60.
            Assert.True(stick.transform.localScale.x > 60 && stick.transform.localScale.y == 60);
            var fade = At("透明度调节滑块");
            Drag(7, fade, fade + new Vector2(-20, 0), 0.05f);
            EnginePlayer.Lift(7);
            Wait(0.1f);
            Assert.True(Get<SpriteRenderer>("摇杆内部").color.a < 1);
            Do("click 暂停");
            // Finger 8 stays at (100,100) while finger 9 moves from (200,200) to (300,300), so the
            // gap grows from about 141.4 to 282.8 and the pinch doubles the pause button's scale
            // to 2.
            Drag(8, new Vector2(100, 100), new Vector2(100, 100), 0);
            Drag(9, new Vector2(200, 200), new Vector2(300, 300), 0.05f);
            EnginePlayer.Lift(8);
            EnginePlayer.Lift(9);
            Wait(0.1f);
            Assert.Equal(2, Obj("暂停").transform.localScale.x, 3);

            // Saving raises Setting.InitUI; the stick's local position is then read so the game's
            // copy can be compared against it.
            Do("click 保存");
            Assert.True(Setting.InitUI.Item);
            Vector2 saved = stick.transform.localPosition;
            Start(Global.Stage.GameStage.Diffcult);
            Assert.Equal(saved, (Vector2)Obj("摇杆").transform.localPosition);
            var pause = Obj("暂停").transform.position;
            // A touch 45 units left of the pause button's centre is still expected to open the
            // pause window in the game.
            EnginePlayer.Touch(8, pause.x - 45, pause.y);
            Wait(0.05f);
            EnginePlayer.Lift(8);
            Wait(0.05f);
            Assert.True(Obj("暂停窗口").activeSelf);

            EnginePlayer.LoadScene("Setting");
            Wait(0.1f);
            Do("click 控件布局");
            Wait(1.5f);
            Do("click 重置");
            Assert.Equal(new Vector2(144, 256), (Vector2)Obj("摇杆").transform.position);
        }

        [Fact]
        public void PlayArea_SwapFullScreenSizeHandleAndFit_SavedBoundsUsedByGame()
        {
            Do("click 设置");
            Wait(1);
            // The play-area page is opened after both help pages are dismissed.
            Do("click 知道了", "click 知道了", "click 版面设置");
            Wait(1.5f);
            var range = Get<GameRange>("GameRange");
            // The swap button turns on horizontal display; the fit button turns it off again and
            // resets the area to 720 by 1280.
            Do("click 横竖切换");
            Assert.True(range.HorizontalDisplay);
            Do("click 适配");
            Assert.False(range.HorizontalDisplay);
            Assert.Equal(new Vector2(720, 1280), range.range);
            var size = At("版面大小滑块");
            // Dragging the size handle up 50 shrinks the play height to about 1067.
            Drag(1, size, size + new Vector2(0, 50), 1);
            EnginePlayer.Lift(1);
            Wait(0.1f);
            Assert.InRange(range.range.y, 1066, 1068);
            // The size is saved before the full-screen click returns the height to 1280 unsaved,
            // so the game is expected to use the saved 1067 and the full 720 width.
            Do("click 保存版面");
            Do("click 全屏");
            Assert.Equal(1280, range.range.y);

            Start(Global.Stage.GameStage.Diffcult);
            Assert.InRange(Range.maxY_minY, 1066, 1068);
            Assert.Equal(720, Range.maxX_minX);
        }
    }
}
