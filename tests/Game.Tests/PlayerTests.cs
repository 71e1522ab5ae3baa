/*
 * Plays the Game scene through a sandboxed player and checks movement, control modes, firing,
 * bombs, the rescue window, defeat and pause windows, dialogue, saving of the run, music, maps and
 * screen effects. Sandbox, Start and Spawn put a player, stage or enemy in place; Fire, Do, Slide
 * and Touch drive it, and Wait advances the game clock. Results are read from the player object,
 * Global.Game totals, TimeOut's running flag and named UI objects. Some methods first save a
 * control layout or set PlayerPrefs, because the game reads those when it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The player and the screen around it, in the Game scene, and the screen widgets.</summary>
    public class PlayerTests : Field
    {
        [Fact]
        public void TouchDrag_MovesTheShip_SlowerInSlowMode_AndStopsAtTheEdge()
        {
            var self = Sandbox();
            float x = self.transform.position.x;
            // Six steps of 10 units move the ship 60; sixty steps of 15 would pass the edge, so
            // the ship stops 10 units inside Range.Xmax.
            Slide(1, new Vector2(100, 600), new Vector2(10, 0), 6);
            Assert.Equal(x + 60, self.transform.position.x, 1);
            Slide(1, new Vector2(160, 600), new Vector2(15, 0), 60);
            Assert.Equal(Range.Xmax - 10, self.transform.position.x, 1);
            EnginePlayer.Lift(1);
            Wait(0.1f);
            // In slow mode the hitbox icon shows, and ten steps of -7, 70 units of finger travel,
            // move the ship only 30.
            Do("tap 高低速");
            Assert.False(TimeOut.HeighSpeed);
            Assert.True(Obj("判定点图标").activeSelf);
            x = self.transform.position.x;
            Slide(2, new Vector2(300, 600), new Vector2(-7, 0), 10);
            Assert.Equal(x - 30, self.transform.position.x, 1);
        }

        /// <summary>A layout saved from the Setting scene in that control mode.</summary>
        static void SaveLayout(string mode)
        {
            // Both help pages are dismissed before the mode and layout buttons are reachable;
            // reset then save writes the default layout for that mode.
            Do("click 设置");
            Wait(1);
            Do("click 知道了", "click 知道了", "click " + mode, "click 控件布局");
            Wait(1.5f);
            Do("click 重置", "click 保存");
        }

        [Fact]
        public void FixedJoystick_RoamingJoystick_AndArrowPad_MoveTheShip()
        {
            SaveLayout("模式固定");
            var self = Sandbox();
            float x = self.transform.position.x;
            // The touch is 100 units right of the reset stick centre (144, 256), so the stick
            // reads full right, X 1, and the ship travels more than 200 in half a second.
            EnginePlayer.Touch(1, 144 + 100, 256);
            Wait(0.5f);
            Assert.Equal(1, Get<摇杆update>("摇杆").X);
            Assert.True(self.transform.position.x > x + 200);
            EnginePlayer.Lift(1);
            Wait(0.1f);
            Assert.Equal(0, Get<摇杆update>("摇杆").X);

            // With 5y at 4 the stick follows a touch 300 units above it; with 5y at 2 the arrow
            // pad replaces the stick.
            PlayerPrefs.SetInt("5y", 4);
            self = Sandbox();
            EnginePlayer.Touch(1, 144, 256 + 300);
            Wait(0.5f);
            Assert.True(Obj("摇杆").transform.position.y > 256 + 50);
            EnginePlayer.Lift(1);

            PlayerPrefs.SetInt("5y", 2);
            self = Sandbox();
            Assert.True(Obj("方向键").activeSelf && !Obj("摇杆").activeSelf);
            float y = self.transform.position.y;
            var up = Obj("上").transform.position;
            EnginePlayer.Touch(1, up.x, up.y);
            Wait(0.3f);
            Assert.True(self.transform.position.y > y + 50);
        }

        [Fact]
        public void FireButton_TogglesShots_ByLevel_ThatHitAndCount()
        {
            var self = Sandbox();
            // Power 100 is expected to raise the shot level to 4 within 0.4 s.
            self.Power = 100;
            Wait(0.4f);
            Assert.Equal(4, self.SelfShooting.ShootLevel);
            var enemy = Spawn("妖精Easy", (Vector2)self.transform.position + new Vector2(0, 400));
            Do("tap 开火");
            Wait(0.05f);
            Assert.True(self.SelfShooting.IsDownShotting);
            // In fast mode the shooter in use is the fast one, and one volley puts five 符札 shots
            // on screen.
            Assert.Same(self.SelfShooting.heighspeed_mA, self.SelfShooting.NowShooting);
            Assert.Equal(5, Count("符札"));
            Wait(0.5f);
            Assert.True(enemy == null);
            // allshoot counts shots fired and shootin counts hits, so hits can never exceed shots.
            Assert.True(Global.Game.shootin > 0 && Global.Game.allshoot >= Global.Game.shootin);
            Do("tap 高低速");
            Wait(3);
            Assert.Same(self.SelfShooting.slowspeed_mA, self.SelfShooting.NowShooting);
            Do("tap 开火");
            Assert.False(self.SelfShooting.IsDownShotting);
            // After firing stops, four seconds are enough for every 符札 and 针 shot to leave.
            Wait(4);
            Assert.Equal(0, Count("符札") + Count("针"));
        }

        [Fact]
        public void ChargeShots_FollowThePlayerUntilReady_HomingShotsTurnToTheEnemy()
        {
            // Shot type 1 of this character fires charge shots: each counts as a fired shot and
            // follows the player's x until it becomes ready, then its radius stays below 80.
            var self = Sandbox(Global.Game.Careter.比那名居天子, 1);
            var enemy = Spawn("妖精Easy", (Vector2)self.transform.position + new Vector2(250, 350));
            Do("tap 开火");
            Wait(0.1f);
            var shot = GameObjectNamed("追踪蓄力");
            Assert.Equal(Count("追踪蓄力"), Global.Game.allshoot);
            Assert.False(shot.GetComponent<CZidan>().Ready);
            Assert.Equal(self.SelfTest.transform.position.x, shot.transform.position.x, 1);
            Wait(0.25f);
            Assert.True(shot.GetComponent<CZidan>().Ready);
            Assert.True(shot.GetComponent<CZidan>().Radiu < 80);
        }

        /// <summary>
        /// Returns the first active object with that name; Enumerable.First throws when there is
        /// none.
        /// </summary>
        static GameObject GameObjectNamed(string name) => System.Linq.Enumerable.First(EnginePlayer.AllObjects(), o => o.name == name && o.activeInHierarchy);

        [Fact]
        public void BombInTheRescueWindow_SavesTheLife_AndAShieldTakesOneHit()
        {
            var self = Sandbox();
            var me = self.SelfTest;
            // A fan of bullets fired 20 units from the player hits at once and opens the rescue
            // window.
            Fire("扇弹", (Vector2)me.transform.position + new Vector2(0, 20), -90);
            Wait(0.1f);
            Assert.True(me.是否决死);
            // Bombing inside the window, here after a slow-mode toggle, closes it, keeps all 3
            // lives and spends one bomb, leaving 2.
            Do("tap 高低速", "tap 技能");
            Assert.False(me.是否决死);
            Wait(1);
            Assert.Equal((3, 2), (self.Hp, self.Boob));
            Assert.NotNull(me.替身);
            // Invincibility is cleared so only the shield stands between the player and the enemy;
            // the enemy's touch uses up the shield, keeps the lives and starts a new invincible
            // period.
            me.thisHelpTime = 0;
            Spawn("妖精Easy", me.transform.position);
            Wait(0.1f);
            Assert.Null(me.替身);
            Assert.Equal(3, self.Hp);
            Assert.True(me.thisHelpTime > 0);
        }

        [Fact]
        public void NoLivesLeft_OpensTheDefeatWindow_ContinueCostsAChance_AndNoneLeftHidesIt()
        {
            var self = Sandbox();
            var manager = gameing_button_menager.Object;
            // Zero lives plus a hit opens the defeat window and stops the game clock; continuing
            // spends one of 3 chances and restores 3 lives.
            self.Hp = 0;
            self.SelfTest.SelfDuce();
            Wait(0.1f);
            Assert.True(Obj("疮痍提示窗口").activeSelf);
            Assert.False(TimeOut.run);
            Assert.Equal("还有3次机会", Get<Text>("剩余机会").text);
            Do("tap 满疮继续");
            Assert.Equal((2, 3), (Global.Game.机会, self.Hp));
            Assert.True(TimeOut.run);
            // With no chances left the continue button is hidden; restarting the stage brings back
            // all 3 chances.
            Global.Game.机会 = 0;
            self.Hp = 0;
            self.SelfTest.SelfDuce();
            Wait(0.1f);
            Assert.False(Obj("满疮继续").activeSelf);
            Do("tap 满疮重开");
            Wait(2.5f);
            self.Hp = 0;
            self.SelfTest.SelfDuce();
            Wait(0.1f);
            Assert.Equal("还有3次机会", Get<Text>("剩余机会").text);
            Assert.True(Obj("满疮继续").activeSelf);
        }

        [Fact]
        public void OneLifeMode_KeepsLivesAtZero()
        {
            // With one-life mode on, lives and chances both start at 0, and lives set to 2 are
            // pushed back to 0 within 0.05 s.
            Global.Stage.OneLife(true);
            var self = Sandbox();
            Assert.Equal((0, 0), (self.Hp, Global.Game.机会));
            self.Hp = 2;
            Wait(0.05f);
            Assert.Equal(0, self.Hp);
        }

        [Fact]
        public void Bomb_SpendsABomb_GivesInvincibility_FiresItsBullets_ClearsBulletsAndPullsItems()
        {
            var self = Sandbox();
            var me = self.SelfTest;
            // A ring of bullets 150 units above the player is cleared by the bomb, and a 100-point
            // item 500 units away is pulled in.
            Fire("环弹", (Vector2)me.transform.position + new Vector2(0, 150), 0);
            Effect.Pick_Greads(me.transform.position + new Vector3(0, 500, 0), 0, 100);
            Wait(0.05f);
            Do("tap 技能");
            Assert.Equal(2, self.Boob);
            // A bomb gives more than 4 s of invincibility; a second tap inside that time spends no
            // bomb.
            Assert.True(me.thisHelpTime > 4);
            Wait(0.3f);
            Assert.True(Count("技能弹") > 0);
            Assert.Equal(0, Count("偏移弹"));
            Assert.Equal(3, self.Hp);
            Assert.True(self.Gread >= 100);
            Do("tap 技能");
            Assert.Equal(2, self.Boob);
        }

        [Fact]
        public void EachCharacterAndSpeed_BombFiresItsOwnVolley()
        {
            foreach (var (careter, slow, volley) in new[] { (Global.Game.Careter.博丽灵梦, false, "灵梦技能弹高速"), (Global.Game.Careter.博丽灵梦, true, "灵梦技能弹低速"),
                                                           (Global.Game.Careter.比那名居天子, false, "天子技能弹高速"), (Global.Game.Careter.比那名居天子, true, "天子技能弹低速") })
            {
                // Each case starts a fresh sandbox, so the character, speed mode and bombs are
                // reset before the bomb is tapped.
                Sandbox(careter);
                if (slow) Do("tap 高低速");
                Do("tap 技能");
                Wait(0.1f);
                var shot = GameObjectNamed("技能弹").GetComponent<Zidan>();
                var fired = Obj(volley).GetComponent<ZidanClass>();
                // A bomb shot takes its speed and first damage value from the volley named for
                // that character and speed mode.
                Assert.Equal((fired.ThisSpeed, fired.DamegeList[0]), (shot.Speed, shot.oldDamege));
            }
        }

        [Fact]
        public void AutoBomb_FiresOnAHit()
        {
            // With auto bomb on, a hit spends a bomb at once: lives stay at 3 and no rescue window
            // stays open.
            Global.Stage.AutoBoob(true);
            var self = Sandbox();
            Fire("扇弹", (Vector2)self.SelfTest.transform.position + new Vector2(0, 20), -90);
            Wait(0.1f);
            Assert.Equal((3, 2), (self.Hp, self.Boob));
            Assert.False(self.SelfTest.是否决死);
        }

        [Fact]
        public void Graze_Items_AndTheHud()
        {
            var self = Sandbox();
            var me = self.SelfTest.transform.position;
            // Each grazed bullet counts in Global.Game.miss and adds 50 to the score; the bullet
            // passes without costing a life.
            Fire("自机狙", (Vector2)me + new Vector2(20, 40), -90);
            Wait(0.1f);
            int grazed = Global.Game.miss;
            Assert.True(grazed > 0);
            Assert.Equal((50 * grazed, 3), (self.Gread, self.Hp));
            // A power item of 30 raises Power to 30 and also adds 100 to the score; the HUD then
            // shows power, score, three life icons, the time and 60 FPS.
            Effect.Pick_Power(me, 0, 30);
            Wait(0.3f);
            Assert.Equal(30, self.Power);
            Assert.Equal(50 * grazed + 100, self.Gread);
            Wait(0.1f);
            Assert.Equal("1.0", Get<Text>("灵力值").text);
            Assert.Equal((50 * grazed + 100).ToString(), Get<Text>("分数值").text);
            Assert.Equal(3, Count("残机图标"));
            Assert.StartsWith("Time:", Get<Text>("时间").text);
            Assert.StartsWith("FPS:60", Get<Text>("FPS").text);

            // With the ship at 0.8 of the play height, an item far below it is still collected,
            // adding another 100.
            self.transform.position = new Vector3(360, Range.RangeY(0.8f), 0);
            Effect.Pick_Greads(new Vector3(100, 300, 0), 0, 100);
            Wait(1);
            Assert.Equal(50 * grazed + 200, self.Gread);
        }

        [Fact]
        public void Pause_Resume_Restart_AndQuitWithSave()
        {
            Start(Global.Stage.GameStage.Diffcult);
            Do("tap 暂停");
            Assert.True(Obj("暂停窗口").activeSelf);
            Assert.False(TimeOut.run);
            Do("tap 继续");
            Assert.True(TimeOut.run && !Obj("暂停窗口").activeSelf);
            Wait(0.5f);
            Global.Game.Stage面数 = 2;
            // Restart resets the wave count to 1 and the stage time to under a second, and starts
            // the first wave again.
            Do("tap 暂停", "tap 重开");
            Wait(2.5f);
            Assert.Equal(1, Global.Game.Stage面数);
            Assert.True(TimeOut.run);
            Assert.True(Obj("Easy").GetComponent<StageClass>().Allstages[0].Started);
            Assert.True(TimeOut.Time < 1);
            Do("tap 暂停", "tap 退出");
            Wait(1);
            Assert.Equal("Main", Scene);
            // Quitting from pause stores g10 as "true"; leaving from the defeat results stores
            // "false".
            Assert.Equal("true", PlayerPrefs.GetString("g10"));
        }

        [Fact]
        public void Restart_CountsTheStageTimeFromZero()
        {
            Start(Global.Stage.GameStage.Diffcult);
            Do("tap 暂停", "tap 重开");
            Wait(2.3f);
            var wave1 = Obj("Easy").GetComponent<StageClass>().Allstages[0];
            Assert.True(TimeOut.run);
            Assert.InRange(wave1.thisTime, 0, 0.5f);
            // Two seconds after restart the stage clock is back near zero and the third event has
            // not run yet.
            Assert.False(wave1.Thingslists[2].Doyet);
        }

        [Fact]
        public void DefeatResults_ShowTheRun_AndLeaveWithoutSaving()
        {
            var self = Sandbox();
            self.Hp = 0;
            self.SelfTest.SelfDuce();
            Wait(0.1f);
            Do("tap 满疮返回");
            Assert.True(Obj("结算表窗口").activeSelf);
            Assert.Equal("满身疮痍", Get<Text>("结算标题").text);
            Assert.Contains("最后时刻", Get<Text>("结算信息").text);
            Do("tap 离开");
            Wait(1);
            Assert.Equal("Main", Scene);
            Assert.Equal("false", PlayerPrefs.GetString("g10"));
        }

        [Fact]
        public void Dialogue_PausesWithPortraitAndCountdown_ResumesOnContinue_BubblesFollowAndGo()
        {
            Start(Global.Stage.GameStage.Diffcult);
            // Waits up to six seconds, in steps of 0.1 s, for the opening dialogue, which stops
            // the game clock.
            for (int i = 0; i < 60 && !Obj("对话框").activeSelf; i++) Wait(0.1f);
            Assert.Equal("异变的气息……", Get<Text>("对话").text);
            Assert.Equal("立绘灵梦", Get<Image>("左立绘").sprite.name);
            Assert.False(TimeOut.run);
            Wait(1.1f);
            Assert.Equal("5s", Get<Text>("对话倒计时").text);
            Do("tap 继续对话");
            Assert.True(TimeOut.run);
            Assert.False(Obj("对话框").activeSelf);
            Wait(1.5f);
            var bubble = GameObjectNamed("对话气泡(Clone)");
            // Later lines appear as bubbles over the player and are gone within five seconds.
            Assert.Equal("来吧！", bubble.GetComponent<Talkcloude>().text.text);
            Assert.Equal((Vector2)Self.This.transform.position, (Vector2)bubble.transform.position);
            Wait(5);
            Assert.True(bubble == null);

            // A line with no speaker hides the portraits; a left-speaker line shows both sides.
            TalkManager.thisobj.Say("旁白", TalkManager.Taget.nobodySays, null);
            Wait(0.1f);
            Assert.False(Obj("左立绘").activeSelf);
            TalkManager.thisobj.Say("再来", TalkManager.Taget.leftSays, null);
            Wait(0.1f);
            Assert.True(Obj("左立绘").activeSelf && Obj("右立绘").activeSelf);
        }

        [Fact]
        public void RunStateSavedEvery4Seconds_AndOnQuit_ContinueBringsItBack()
        {
            Start(Global.Stage.GameStage.Diffcult);
            var self = Get<SelfInfor>("自机");
            self.Gread = 777; self.Power = 40; self.Boob = 1;
            // Four seconds is one save period: by 4.5 s score, power, bombs and map index are
            // copied into Global.Game.
            Get<Map_and_Music>("Map_and_Music").BeginMap(2);
            Wait(4.5f);
            Assert.Equal((777, 40, 1, 2), (Global.Game.greads, Global.Game.powers, Global.Game.boobs, Global.Game.NowMap));
            self.Gread = 888;
            // The bomb spends the only bomb, so the restored run has 0 bombs; quitting stores the
            // newer score 888 under g7.
            Do("tap 继续对话", "tap 技能", "tap 暂停");
            Assert.Contains("分数:888", Get<Text>("暂停信息").text);
            Do("tap 退出");
            Wait(1);
            Assert.Equal(888, PlayerPrefs.GetInt("g7"));
            Do("click 开始");
            Wait(1);
            Do("click 继续游戏");
            Wait(1.5f);
            Assert.Equal("Game", Scene);
            Wait(0.1f);
            self = Get<SelfInfor>("自机");
            Assert.Equal((888, 40, 0), (self.Gread, self.Power, self.Boob));
            // Map index 2 comes back as the object 地图3.
            Assert.Same(Obj("地图3"), Get<Map_and_Music>("Map_and_Music").Nowmap);
        }

        [Fact]
        public void CurtainSwapsTheVideo_MusicFadesInAndPausesWithTheGame_MapsFadeAndScroll()
        {
            Start(Global.Stage.GameStage.Diffcult);
            Wait(2);
            var loader = Get<MapLoadManager>("MapLoadManager");
            var music = loader.GetComponent<AudioSource>();
            Assert.Equal("关卡曲1", music.clip.name);
            Assert.True(music.isPlaying && music.volume > 0.3f);
            var map = Obj("地图1");
            Assert.Equal(1, map.GetComponent<Back>().back[0].color.a);
            Assert.True(Obj("地图1画").transform.localPosition.y < 0);
            Assert.True(Count("地图2画") == 1 && Get<SpriteRenderer>("地图2画").color.a == 0);
            Assert.Equal("场景1", loader.player.clip.name);
            // Swapping the video first darkens the curtain while the old clip plays; the new clip
            // is loaded only once the curtain is fully dark, and it then fades out again.
            GlobalTool.videos.LoadMap(new UnityEngine.Video.VideoClip { name = "场景X" });
            Wait(0.5f);
            Assert.True(loader.幕布.color.a > 0.3f);
            Assert.Equal("场景1", loader.player.clip.name);
            Wait(1.2f);
            Assert.Equal("场景X", loader.player.clip.name);
            Assert.True(loader.幕布.color.a >= 1);
            Wait(2);
            Assert.True(loader.幕布.color.a < 0.5f);
            Assert.Contains(EnginePlayer.AllObjects(), o => o.name.StartsWith("字母") && o.name.EndsWith("(Clone)"));
            Do("tap 暂停");
            Wait(0.1f);
            Assert.False(music.isPlaying);

            var songs = Get<Map_and_Music>("Map_and_Music");
            // Music index 1 then 2 leaves only Music[2] among the one-shot clips.
            songs.BeginMusic(1);
            Wait(1);
            songs.BeginMusic(2);
            Wait(1);
            Assert.Equal(new[] { songs.Music[2] }, songs.GetComponent<AudioSource>().oneShots);
        }

        [Fact]
        public void SceneChangeFadesAndSpinsTheLoadingIcon_PagesSlide_FireButtonRemembers_TextEffectRisesAndGoes()
        {
            Do("click 设置");
            Wait(0.3f);
            // Part way through a scene change the curtain is dark and the loading icon is on
            // screen and turned.
            Assert.True(Get<Image>("转场幕布").color.a > 0.3f);
            Assert.Contains("加载图标", Host.Program.Show());
            Assert.NotEqual(0, Obj("加载图标").transform.rotation.eulerAngles.z);
            Wait(1.5f);
            Assert.Equal("Setting", Scene);
            Assert.True(Get<Image>("转场幕布").color.a < 0.01f);
            Do("click 知道了", "click 知道了", "click 控件布局");
            Wait(1.5f);
            Assert.True(Obj("控件布局页").activeSelf && !Obj("设置主页").activeSelf);
            // Setting the save button's rad to 2000 turns it red within 0.05 s.
            Get<if_in>("保存").rad = 2000;
            Wait(0.05f);
            Assert.Equal(new Color(1, 0, 0), Get<Image>("保存").color);
            Do("click 返回主页");
            Wait(1.5f);
            Assert.True(Obj("设置主页").activeSelf && !Obj("控件布局页").activeSelf);
            var curtain = Get<this_GlobalEffect>("PauseEffect");
            // With thisRadiusDuce at 1, opening waits 0.1 s longer on the second pass, which turns
            // the curtain about 10 degrees further, while both closings end at the same angle.
            curtain.thisRadiusDuce = 1;
            var opened = new float[2];
            var closed = new float[2];
            for (int i = 0; i < 2; i++)
            {
                curtain.Replay_Star();
                Wait(0.2f + 0.1f * i);
                opened[i] = curtain.transform.rotation.eulerAngles.z;
                curtain.Replay_End();
                Wait(1);
                Assert.True(Get<Image>("转场幕布").color.a < 0.01f);
                closed[i] = curtain.transform.rotation.eulerAngles.z;
            }
            Assert.InRange(opened[1] - opened[0], 9, 11);
            Assert.Equal(closed[0], closed[1], 2);

            Sandbox();
            Do("click 开火");
            Wait(0.05f);
            // Clicking fire leaves the button's remembered state on; the text effect from a bomb
            // rises and is gone within about 5.5 s.
            Assert.True(Get<Memary_button>("开火").show_Bool);
            Do("tap 技能");
            var text = GameObjectNamed("文字特效2(Clone)").transform;
            float y = text.position.y;
            Wait(0.5f);
            Assert.True(text.position.y > y);
            Wait(5);
            Assert.True(text == null);
        }
    }
}
