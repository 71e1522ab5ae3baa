/*
 * Drives the Game scene in simulated time through the helpers the test bases supply: Start or
 * Sandbox to enter a mode, Spawn and Fire to put enemies and patterns on the field, Wait and Do to
 * advance and tap, and Until to poll. StageTests reads stage, enemy, bullet and boss state
 * straight off scene components and PlayerPrefs after each step. SummonsTests instead builds a
 * small object tree with EnginePlayer.Build and checks the per-mode shot clocks Summons gives each
 * spawned enemy. Static state such as global::Stage.Pause survives between scene loads within one
 * test, which one test checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Stages, enemies, patterns and bosses, in the Game scene.</summary>
    public class StageTests : Field
    {
        /// <summary>
        /// Polls done every 0.1 s of simulated time until it holds or seconds have passed, so
        /// seconds = 5 allows at most 50 steps; the result is a final fresh check, so a condition
        /// met on the last step still counts.
        /// </summary>
        static bool Until(System.Func<bool> done, float seconds)
        {
            for (float t = 0; t < seconds && !done(); t += 0.1f) Wait(0.1f);
            return done();
        }

        [Fact]
        public void StageScript_RunsEventsInOrder_WaitsOnWhatTheyName_NextWave_ThenStageClear()
        {
            // Normal difficulty of the Diffcult mode; after Start the scene has already run 2.5 s,
            // so the first events may have fired before the checks below.
            Start(Global.Stage.GameStage.Diffcult, Global.Stage.Diffcult.Normal);
            var self = Get<SelfInfor>("自机");
            self.SelfTest.Help(999);
            self.Power = 100;
            Do("tap 开火");
            var wave1 = Obj("Normal").GetComponent<StageClass>().Allstages[0];
            var groupA = wave1.Thingslists[3].thingsts.GetComponent<Summons>();
            // Event 3's thing is group A's Summons; once event 3 has run, events 0 to 2 must have
            // run before it, and event 4 must still be waiting.
            Assert.True(Until(() => wave1.Thingslists[3].Doyet, 5));
            Assert.True(wave1.Thingslists[0].Doyet && wave1.Thingslists[1].Doyet && wave1.Thingslists[2].Doyet);
            Assert.False(wave1.Thingslists[4].Doyet);
            Assert.True(Until(() => wave1.Thingslists[4].Doyet, 5));
            // Event 4 only runs after group A has been going at least 1.5 s, which is what the
            // stage waits on here.
            Assert.True(groupA.thistimes >= 1.5f);
            // Up to 30 s for every summon group in A to finish and the field to be empty of
            // enemies; the wave must still not have ended at that point.
            Assert.True(Until(() => groupA.EndCount == groupA.summons.Length && !Enemy数量.ishaveEnemy, 30));
            Assert.False(wave1.Ends);
            Assert.True(Until(() => wave1.Ends, 30));
            // Ending wave 1 runs event 6, moves Stage面数 to 2 and writes 2 to the "g1" pref, then
            // starts wave 2.
            Assert.True(wave1.Thingslists[6].Doyet);
            Assert.Equal(2, Global.Game.Stage面数);
            Assert.Equal(2, PlayerPrefs.GetInt("g1"));
            var wave2 = Obj("Normal").GetComponent<StageClass>().Allstages[1];
            Assert.True(wave2.Started);
            Assert.True(Until(() => wave2.BoosSeem != null, 5));
            // Wave 2's boss fight gets up to 90 s to end in the results window titled
            // "StageClear!".
            Assert.True(Until(() => Obj("结算表窗口").activeSelf, 90));
            Assert.True(wave2.Ends);
            Assert.Equal("StageClear!", Get<Text>("结算标题").text);
        }

        [Fact]
        public void EveryModeRunsItsOwnStage_AndHelpModeWaitsOnItsGuide()
        {
            // Each mode is started at Lunatic, and its own stage object must have begun its first
            // wave and be the one StageStar holds as NowStage.
            foreach (var (stage, name) in new[] { (Global.Stage.GameStage.Extra, "Extra"), (Global.Stage.GameStage.Story_dfydt, "Story_dfydt") })
            {
                Start(stage, Global.Stage.Diffcult.Lunatic);
                Assert.True(Obj(name).GetComponent<StageClass>().Allstages[0].Started);
                Assert.Same(Obj(name), Get<StageStar>("StageStar").NowStage);
            }
            Sandbox();
            Assert.True(Obj("帮助移动").activeSelf);
            // While the guide 帮助移动 shows, the help stage's clock must not advance across a full
            // second of play.
            float held = Obj("Helpmode").GetComponent<StageClass>().Allstages[0].thisTime;
            Wait(1);
            Assert.Equal(held, Obj("Helpmode").GetComponent<StageClass>().Allstages[0].thisTime);
            Do("tap 明白了");
            Assert.False(Obj("帮助移动").activeSelf);
            // Tapping 明白了 hides the guide and lifts the static pause, after which exactly one 练习靶
            // appears within 0.5 s.
            Assert.False(global::Stage.Pause);
            Wait(0.5f);
            Assert.Equal(1, Count("练习靶"));
        }

        [Fact]
        public void HelpModeLeftBeforeItsGuide_DoesNotFreezeTheNextStage()
        {
            // Sandbox leaves global::Stage.Pause set; the next Start, in the same test, must still
            // spawn enemies within 5 s rather than inherit that pause.
            Sandbox();
            Start(Global.Stage.GameStage.Diffcult);
            Assert.True(Until(() => Enemy数量.ishaveEnemy, 5));
        }

        [Fact]
        public void Enemies_FirePatternsAndLasers_SelfDestructAtTheirTime_PanelShowsTheNearest()
        {
            var self = Sandbox();
            self.SelfTest.Help(999);
            // Four enemies spawned on the paused help field, so only they act; after 2.5 s there
            // must be at least two live laser heads (Sx with Star) and each kind of bullet their
            // patterns fire.
            var laser = Spawn("妖精Phantom", new Vector2(200, 1000));
            var ox = Spawn("妖精Final", new Vector2(520, 1000));
            var volley = Spawn("妖精LastWord", new Vector2(360, 1000));
            var bomber = Spawn("自爆Easy", new Vector2(360, 1150));
            Wait(2.5f);
            Assert.True(EnginePlayer.AllObjects().Count(o => o.activeInHierarchy && o.GetComponent<Sx>() != null && o.GetComponent<Sx>().Star) >= 2);
            Assert.True(Count("偏光体") > 0);
            Assert.True(Count("激光体") > 0);
            Assert.True(Count("小弹") > 0 && Count("限时弹") > 0);
            Assert.True(bomber != null);
            Wait(2);
            // A destroyed Unity object compares equal to null, so this checks the 自爆 enemy has
            // removed itself within 4.5 s of spawning.
            Assert.True(bomber == null);
            Assert.True(Count("偏移弹") > 0);

            var panel = Enemy数量.Object;
            // The panel's BoosEnemy must be one of the three spawned shooters; halving all three
            // means the bar reads half whatever it tracks.
            Assert.Contains(panel.BoosEnemy, new[] { laser, ox, volley });
            foreach (var e in new[] { laser, ox, volley }) e.GetComponent<Enemy>().Hp = e.GetComponent<Enemy>().OldHp / 2;
            Wait(1);
            // Half hp on a 400-wide bar: 400 × 0.5 = 200, compared to one decimal place.
            Assert.Equal(200, panel.Enemy血条.sizeDelta.x, 1);
        }

        [Fact]
        public void MovementKinds_AndBulletsThatTurnBackExpireAndPause()
        {
            var self = Sandbox();
            self.SelfTest.Help(999);
            var arriving = Spawn("妖精Easy", new Vector2(360, 1200));
            var speeding = Spawn("游荡Normal", new Vector2(200, 1100));
            var wandering = Spawn("游荡Easy", new Vector2(520, 1100));
            var leaving = Spawn("游荡Hard", new Vector2(360, 1100));
            float speed = speeding.GetComponent<Enemy>().Speed;
            Wait(1);
            // 游荡Normal must gain speed within its first second.
            Assert.True(speeding.GetComponent<Enemy>().Speed > speed);
            Wait(2);
            Assert.True(arriving.GetComponent<Move_at>().YetStar);
            // After 3 s 妖精Easy has finished arriving and stands within 10 units of the point
            // Range.InRange gives for (0.5, 0.7).
            Assert.Equal((Vector2)Range.InRange(0.5f, 0.7f), (Vector2)arriving.transform.position, new Near(10));
            Assert.NotEqual(-90, wandering.GetComponent<Enemy>().Radius);
            Assert.NotNull(leaving.GetComponent<Move_random>());

            Fire("折返扇", new Vector2(360, 900), 90);
            Fire("限时环", new Vector2(360, 900), 0);
            Fire("停顿环", new Vector2(360, 900), 0);
            Wait(0.5f);
            // Of the live 停顿弹, the one with the lowest ThisTime is watched: it must be in 暂停, stay
            // exactly still for 0.2 s, then be back to 普通 0.5 s later.
            var pausing = EnginePlayer.AllObjects().Where(o => o.activeInHierarchy && o.name == "停顿弹").Select(o => o.GetComponent<Dm>()).OrderBy(d => d.ThisTime).First();
            Assert.Equal(Dm.Tage.暂停, pausing.类型);
            Vector3 at = pausing.transform.position;
            Wait(0.2f);
            Assert.Equal(at, pausing.transform.position);
            Wait(0.5f);
            Assert.Equal(Dm.Tage.普通, pausing.类型);
            Wait(1.5f);
            // 2.2 s after firing, no 限时弹 may be left, and at least one 折返弹 must have a negative
            // _Flag_.
            Assert.Equal(0, Count("限时弹"));
            Assert.Contains(EnginePlayer.AllObjects(), o => o.activeInHierarchy && o.name == "折返弹" && o.GetComponent<Dm>()._Flag_ < 0);
        }

        [Fact]
        public void AimedBulletsAimFromWhereTheyStart_AClearDropsOneItemABullet_LaserTurnsFromItsHeading()
        {
            Sandbox().SelfTest.Help(999);
            // Set on the scene's 变速弹 template, so every copy the aimed pattern makes starts with
            // SelfDm on.
            Obj("变速弹").GetComponent<Dm>().SelfDm = true;
            System.Collections.Generic.List<Dm> Aimed() => EnginePlayer.AllObjects()
                .Where(o => o.activeInHierarchy && o.name == "变速弹").Select(o => o.GetComponent<Dm>()).ToList();
            foreach (var from in new[] { new Vector2(100, 1000), new Vector2(600, 900) })
            {
                Fire("自机狙", from, 0);
                Assert.NotEmpty(Aimed());
                // Checked with no frame run after Fire, so each bullet still sits at its start
                // point and its _Flag_ must match the angle from there to the player, to 2
                // decimals, from both start points.
                Assert.All(Aimed(), d => Assert.Equal(Rad.Vector(d.transform.position, Self.postation), d._Flag_, 2));
                Range.ClearDm_GetGread(0.2f);
                Wait(0.05f);
                Assert.Empty(Aimed());
                int items = Count("点数");
                Fire("扇弹", new Vector2(360, 900), 0);
                // The fan fired 0.05 s after the clear must add exactly five 点数 at once, with no
                // frame between firing and counting.
                Assert.Equal(items + 5, Count("点数"));
                // Lets the clear and the items settle before the next start point.
                Wait(0.5f);
            }

            Fire("激光", new Vector2(200, 1000), 0);
            var head = EnginePlayer.AllObjects().Select(o => o.GetComponent<Sx>()).First(s => s != null && s.Star);
            // Marks every tick done, sets heading 90 and zero speed so the head stays where aim
            // was measured, then makes it turn toward the player until 转换 drops.
            System.Array.Fill(head.ticked, true);
            head.Flag = 90;
            float aim = Rad.Vector(head.transform.position, Self.postation);
            head.GotoPlayer();
            head.Speed = 0;
            Assert.True(Until(() => !head.转换, 10));
            // Compares headings as the vectors To.TranslateRotation2 gives, within 0.2, instead of
            // as raw angles.
            Assert.True((To.TranslateRotation2(head.Flag) - To.TranslateRotation2(aim)).magnitude < 0.2f);
        }

        [Fact]
        public void BossWithOnePhase_ShowsItsHpOnTheLastPhaseBar()
        {
            var boss = BossOf(Global.Stage.Diffcult.Easy, "Easy");
            // With no phase hp thresholds the boss's only phase is its last, so the panel bar must
            // be 400 × Hp / OldHp wide and 20 high, within 5; half hp gives (200, 20).
            boss.阶段HP = new float[0];
            Assert.True(Until(() => !boss.无敌, 5));
            var body = boss.GetComponent<Enemy>();
            body.Hp = body.OldHp / 2;
            Wait(0.2f);
            Assert.Equal(new Vector2(400 * body.Hp / body.OldHp, 20), Enemy数量.Object.Enemy血条.sizeDelta, new Near(5));
        }

        /// <summary>
        /// Vector2 comparer that holds when two points are within d of each other.
        /// </summary>
        class Near : System.Collections.Generic.IEqualityComparer<Vector2>
        {
            readonly float d;
            public Near(float d) { this.d = d; }
            public bool Equals(Vector2 a, Vector2 b) => (a - b).magnitude <= d;
            /// <summary>
            /// A constant hash, since points within tolerance of each other could not be given
            /// matching hashes; equality then rests on Equals.
            /// </summary>
            public int GetHashCode(Vector2 v) => 0;
        }

        /// <summary>Into the boss wave of a mode, as a saved run on its second wave resumes.</summary>
        static Boos BossOf(Global.Stage.Diffcult diff, string mode)
        {
            PlayerPrefs.SetString("isFirstPlay", "text");
            Global.Stage.StageBegin(Global.Stage.GameStage.Diffcult, diff);
            // Saving with Stage面数 = 2 makes the loaded Game scene resume at wave index 1, the boss
            // wave.
            Global.Game.Stage面数 = 2;
            Global.Game.FixedSaveStage();
            EnginePlayer.LoadScene("Game");
            Get<SelfInfor>("自机").SelfTest.Help(999);
            var wave = Obj(mode).GetComponent<StageClass>().Allstages[1];
            Assert.True(Until(() => wave.BoosSeem != null, 10));
            // The boss entry shows two dialogue lines, each tapped through before the boss is
            // returned.
            for (int line = 0; line < 2; line++)
            {
                Assert.True(Until(() => Obj("对话框").activeSelf, 5));
                Do("tap 继续对话");
            }
            return wave.BoosSeem.GetComponent<Boos>();
        }

        [Fact]
        public void Boss_InvincibleOnEntry_PhasesByHp_NonSpellDrains_CardTakesTheDamage_BreakDropsAndClears_DeathEndsTheStage()
        {
            var boss = BossOf(Global.Stage.Diffcult.Easy, "Easy");
            var body = boss.GetComponent<Enemy>();
            // The boss enters invincible and must lose that within 5 s, starting on phase 0 with
            // its non-card attack.
            Assert.True(boss.无敌);
            Assert.True(Until(() => !boss.无敌, 5));
            Assert.Equal(0, boss.now当前阶段);
            Assert.Equal("BossEasy非符(Clone)", boss.now当前符.name);
            float hp = body.Hp;
            Wait(1.5f);
            // No fire was tapped since the scene loaded, yet body hp must fall within 1.5 s during
            // the non-card phase.
            Assert.True(body.Hp < hp);
            Assert.StartsWith("通常攻击:", Get<Text>("符卡时间").text);

            // One below half hp moves the boss to phase 1 within a second, where the card becomes
            // the body's 替身.
            body.Hp = body.OldHp * 0.5f - 1;
            Wait(1);
            Assert.Equal(1, boss.now当前阶段);
            var card = boss.now当前符;
            Assert.Equal("BossEasy符卡(Clone)", card.name);
            Assert.Same(card, body.替身);
            Assert.StartsWith("符卡「幻想乡的黄昏」:", Get<Text>("符卡时间").text);
            hp = body.Hp;
            Do("tap 开火");
            Wait(1);
            Assert.True(Count("变速弹") > 0);
            // While the card is up, the player's shots leave the body's hp unchanged and lower the
            // card's Enemy hp below its Fuka ThisHp.
            Assert.Equal(hp, body.Hp);
            Assert.True(card.GetComponent<Enemy>().Hp < card.GetComponent<Fuka>().ThisHp);
            Do("tap 开火");
            int drops = Count("P点");
            Fire("环弹", new Vector2(360, 600), 0);
            // Breaking the card with a 环弹 ring just fired must remove the card within 0.1 s, drop
            // more than five extra P点, and leave no 偏移弹.
            card.GetComponent<Enemy>().Hp = 0;
            Wait(0.1f);
            Assert.True(card == null);
            Assert.True(Count("P点") > drops + 5);
            Assert.Equal(0, Count("偏移弹"));
            Assert.True(Until(() => Obj("结算表窗口").activeSelf, 5));
            // With no phase after the card the boss dies, and the results window opens within 5 s.
            Assert.True(boss == null);
        }

        [Fact]
        public void CardThatRunsOut_GivesNothing_BlockingCardStopsBombDamageAndSaysSo()
        {
            var boss = BossOf(Global.Stage.Diffcult.Normal, "Normal");
            Assert.True(Until(() => !boss.无敌, 5));
            boss.GetComponent<Enemy>().Hp = boss.GetComponent<Enemy>().OldHp * 0.5f - 1;
            Wait(1);
            var card = boss.now当前符.GetComponent<Fuka>();
            // Normal's card blocks bombs both on the card and through the static BooB.CantUseboob.
            Assert.True(card.cantUseboob);
            Assert.True(BooB.CantUseboob);
            var self = Get<SelfInfor>("自机");
            // The player is placed 100 below the boss before using 技能, which must leave Boob at 2
            // and show the 技能无法造成伤害 cloud.
            self.transform.position = boss.transform.position - new Vector3(0, 100, 0);
            Do("tap 技能");
            Assert.Equal(2, self.Boob);
            Wait(0.1f);
            Assert.Contains(EnginePlayer.AllObjects(), o => o.activeInHierarchy && o.GetComponent<Talkcloude>()?.text.text == "技能无法造成伤害");
            float cardHp = card.GetComponent<Enemy>().Hp;
            Wait(1);
            Assert.Equal(cardHp, card.GetComponent<Enemy>().Hp);

            int drops = Global.Game.allput;
            // Leaves 0.05 s on the card's clock so it times out within the frames below.
            card.thistime = card.AllTimes - 0.05f;
            bool cleared = false;
            // Single frames, OR-ing Range.DmClear after each so a clear that switches on and off
            // between checks is still seen.
            for (int i = 0; i < 12; i++) { EnginePlayer.Frame(); cleared |= Range.DmClear; }
            Assert.True(card == null);
            Assert.False(cleared);
            // Past the card the boss has no phase left and dies with its own few drops; a broken card would add 13 rounds.
            Assert.InRange(Global.Game.allput - drops, 0, 3);
        }
    }

    /// <summary>Summons' shot clock for each of its timing modes, on a small tree.</summary>
    public class SummonsTests : Fresh
    {
        [Fact]
        public void EachTimingMode_SetsTheSpawnedEnemiesShotClock()
        {
            // One mode per summon group, indexed by group number.
            var modes = new[] { Summons.shoottaget.标准延迟, Summons.shoottaget.同步_无延迟, Summons.shoottaget.异步叠加延迟_先出先打, Summons.shoottaget.异步叠减延迟_先出后打 };
            Summons summons = null;
            global::Stage stage = null;
            EnginePlayer.Build(() =>
            {
                Make("GlobalTool", null, typeof(GlobalTool)).GetComponent<GlobalTool>()._EnemyList = Make("EnemyList").transform;
                var holder = Make("prefabs");
                // Inactive holder, so the enemy templates under it do not run; only their spawned
                // copies do.
                holder.SetActive(false);
                // The enemy panel, held still, that enemies leave as they go.
                Enemy数量.Object = Make("Enemy数量", holder.transform, typeof(Enemy数量)).GetComponent<Enemy数量>();
                GameObject Kind(int group)
                {
                    var enemy = Make("妖精" + group, holder.transform, typeof(Enemy), typeof(EnemyShoot));
                    enemy.GetComponent<Enemy>().Hp = 10;
                    // One shot per second at full success rate, so each template has a shot clock
                    // to compare.
                    enemy.GetComponent<EnemyShoot>().射击速度 = new[] { 1f };
                    enemy.GetComponent<EnemyShoot>().成功率_100Max = new[] { 100f };
                    return enemy;
                }
                stage = Make("Stage", null, typeof(global::Stage)).GetComponent<global::Stage>();
                summons = Make("Summons", stage.transform, typeof(Summons)).GetComponent<Summons>();
                // Four groups of two enemies, spawned 0.5 s apart at left then right, with 0.2 s
                // as the delay step for the delayed modes.
                summons.summons = System.Array.ConvertAll(new[] { 0, 1, 2, 3 }, g => new Summons.someenemy
                {
                    enemy = new[] { Kind(g), Kind(g) }, addtimes = 0.5f, ShootTime = modes[g], shootaddtime_when延迟 = 0.2f,
                    from = new[] { new Vector2(0.3f, 0.5f), new Vector2(0.7f, 0.5f) }, Goto = new Vector2[2], Back = new Vector2[2],
                });
            });
            summons.Init();
            summons.Begin();
            EnginePlayer.Run(1);
            // After 1 s every group has finished and the stage has counted 4 × 2 = 8 summoned
            // enemies.
            Assert.Equal(summons.summons.Length, summons.EndCount);
            Assert.Equal(8, stage.summonEdenemy);
            // The second of each pair, spawned 0.5 s after the first, stands on the right.
            float Gap(int group)
            {
                // Spawned copies carry the "(Clone)" suffix, so the inactive templates are not
                // matched.
                var pair = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(EnginePlayer.AllObjects(), o => o.name == "妖精" + group + "(Clone)"));
                Assert.Equal(2, pair.Count);
                pair.Sort((a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
                // Right enemy's ThisTime minus the left one's.
                return pair[1].GetComponent<Enemy>().ThisTime - pair[0].GetComponent<Enemy>().ThisTime;
            }
            // Standard delay: the right clock is the 0.5 s spawn gap behind, so about -0.5.
            Assert.InRange(Gap(0), -0.52f, -0.48f);
            // Synchronous: both clocks match, about 0.
            Assert.InRange(Gap(1), -0.02f, 0.02f);
            // Added delay: the later enemy is set 0.2 s behind, about -0.2.
            Assert.InRange(Gap(2), -0.22f, -0.18f);
            // Subtracted delay: the later enemy is set 0.2 s ahead, about +0.2.
            Assert.InRange(Gap(3), 0.18f, 0.22f);
        }
    }
}
