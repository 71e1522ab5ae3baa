// The host's stand-in for the stage content of the "Game" scene file: for each mode a StageClass
// whose Stage children carry their event lists, with Summons children under them. One builder,
// varied per mode and difficulty. Art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.Video;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Three placeholder clips each, built once with the Scenes type and shared by every mode.
        /// A mode with index v uses entry v % 3 for wave 1 and entry (v + 1) % 3 for wave 2.
        /// </summary>
        static readonly VideoClip[] maps = Many(3, i => new VideoClip { name = "场景" + (i + 1) });
        static readonly AudioClip[] songs = Many(3, i => new AudioClip { name = "关卡曲" + (i + 1) });

        /// <summary>
        /// Builds all eleven modes under one root object, hands each to StageStar by name, and
        /// makes the practice-target prefab for the manager.
        /// </summary>
        static void MakeStages(StageStar star, Kit kit, gameing_button_menager manager)
        {
            var root = Obj("Stages", null).transform;
            string[] names = { "Easy", "Normal", "Hard", "Lunatic", "Extra", "Special", "Phantom", "Final", "LastWord", "Story_dfydt", "Helpmode" };
            // The order of names sets each mode's index v, and diff is min(v, 3): Easy 0, Normal
            // 1, Hard 2, and every later mode 3.
            var modes = Many(names.Length, v => Mode(names[v], root, v, Math.Min(v, 3), kit, manager));
            star.Easy = modes[0]; star.Normal = modes[1]; star.Hard = modes[2]; star.Lunatic = modes[3]; star.Extra = modes[4];
            star.Special = modes[5]; star.Phantom = modes[6]; star.Final = modes[7]; star.LastWord = modes[8]; star.Story_dfydt = modes[9];
            star.Helpmode = modes[10];
            // The practice target has 30 HP, difficulty 3 and no fire object, so it gets no
            // EnemyShoot.
            manager.easyenemy = EnemyPrefab("练习靶", 30, 3, null, typeof(Move_at));
        }

        /// <summary>
        /// waitOn is stored in IfIndexthingsDoitSummon and is −1 when omitted.
        /// </summary>
        static Stage.things Event(Stage.Taget taget, float time, int waitOn = -1)
        {
            return new Stage.things { taget = taget, begintime = time, IfIndexthingsDoitSummon = waitOn };
        }

        /// <summary>One mode: wave 1 of ordinary enemies, wave 2 with the boss.</summary>
        static GameObject Mode(string name, Transform parent, int v, int diff, Kit kit, gameing_button_menager manager)
        {
            // Each mode is a StageClass with two Stage children, linked both ways through
            // Allstages and stageClass.
            var mode = Obj(name, parent, 0, 0, typeof(StageClass));
            var wave1 = Obj("第1波", mode.transform, 0, 0, typeof(Stage)).GetComponent<Stage>();
            var wave2 = Obj("第2波", mode.transform, 0, 0, typeof(Stage)).GetComponent<Stage>();
            mode.GetComponent<StageClass>().Allstages = new[] { wave1, wave2 };
            wave1.stageClass = wave2.stageClass = mode.GetComponent<StageClass>();
            wave1.提前加载地图 = maps[v % 3];
            wave2.提前加载地图 = maps[(v + 1) % 3];
            // Base HP grows by a quarter per difficulty step: 40 at diff 0, 50 at 1, 60 at 2, 70
            // at 3.
            float hp = 40 * (1 + diff * 0.25f);

            // Wave 1: each movement and each fire kind stands somewhere in the game.
            GameObject[] fire = { kit.扇弹, kit.自机狙, kit.环弹, kit.折返扇, kit.限时环, kit.停顿环, kit.激光, kit.偏光, kit.组合弹 };
            // Three identical prefabs share the fire object fire[v % 9]; they enter at y 1.05 and
            // stop at y 0.75, at x 0.25, 0.5 and 0.75. For Helpmode (v 10) this is fire[1],
            // kit.自机狙.
            var groupA = Spawner("杂鱼A", wave1.transform, 0.5f, false, Many(3, i => EnemyPrefab("妖精" + name, hp, diff, fire[v % fire.Length], typeof(Move_at))),
                Many(3, i => new Vector2(0.25f + 0.25f * i, 1.05f)), Many(3, i => new Vector2(0.25f + 0.25f * i, 0.75f)));
            // The first group entry is read, changed and stored back, so Backtime 6 reaches the
            // array whether someenemy is a value type or a reference type.
            var groupA2 = groupA.summons[0];
            groupA2.Backtime = 6;
            groupA.summons[0] = groupA2;
            // The wanderer's movement cycles with v: Easy gets Move_random, Normal Move_while,
            // Hard leave, and so on. whiletime is set only when leave was chosen.
            var kinds = new[] { typeof(Move_random), typeof(Move_while), typeof(leave) };
            var wanderer = EnemyPrefab("游荡" + name, hp, diff, fire[(v + 4) % fire.Length], kinds[v % 3]);
            wanderer.GetComponent<Enemy>().Speed = 1.5f;
            wanderer.GetComponent<Enemy>().Radius = -90;
            if (wanderer.GetComponent<leave>() != null) wanderer.GetComponent<leave>().whiletime = 1;
            // The bomber has no fire object and so no EnemyShoot; its 自爆 holds kit.环弹 instead.
            var bomber = EnemyPrefab("自爆" + name, hp, diff, null, typeof(Move_at), typeof(自爆));
            bomber.GetComponent<自爆>().Time = 4;
            bomber.GetComponent<自爆>().dmClass = kit.环弹;
            var ghost = EnemyPrefab("幻影" + name, hp, diff, fire[(v + 2) % fire.Length], typeof(Move_while));
            ghost.GetComponent<Enemy>().Speed = 1; ghost.GetComponent<Enemy>().Radius = -90;
            // Child 0 is the picture object EnemyPrefab creates first, so the 动态 script goes
            // there, not on the enemy root.
            var look = ghost.transform.GetChild(0).gameObject.AddComponent<动态>();
            look.EnemySpriterSource = look.GetComponent<SpriteRenderer>();
            look.Use幻影 = true; look.幻影Object = kit.幻影; look.幻影生成速度 = 0.1f;
            look.Use动图 = true; look.spriterlist = new[] { Art("幻影1"), Art("幻影2") }; look.切换速度 = 0.2f;
            var groupB = Spawner("杂鱼B", wave1.transform, 0.5f, false, new[] { wanderer, bomber, ghost },
                new[] { new Vector2(0.3f, 1.05f), new Vector2(0.5f, 1.05f), new Vector2(0.7f, 1.05f) },
                new[] { new Vector2(0.3f, 0.6f), new Vector2(0.5f, 0.7f), new Vector2(0.7f, 0.6f) });
            // Indices matter here: entries 4 and 6 carry waitOn 3, which is the index of the
            // groupA 生成怪物 entry in this list.
            var events1 = new System.Collections.Generic.List<Stage.things>
            {
                Event(Stage.Taget.加载地图, 0), Event(Stage.Taget.放音乐, 0), Event(Stage.Taget.文字特效, 0.5f),
                Event(Stage.Taget.生成怪物, 1), Event(Stage.Taget.说话, 1.5f, 3), Event(Stage.Taget.人物对话, 3),
                Event(Stage.Taget.生成怪物, 0, 3),
            };
            // Each entry is replaced with the copy With returns.
            events1[0] = With(events1[0], other: maps[v % 3]);
            events1[1] = With(events1[1], clip: songs[v % 3]);
            events1[2] = With(events1[2], picture: Art("标题" + name));
            events1[3] = With(events1[3], thing: groupA.gameObject);
            events1[4] = With(events1[4], text: "异变的气息……", who: TalkManager.Taget.leftSays, picture: kit.立绘灵梦);
            events1[5] = With(events1[5], text: "来吧！");
            events1[6] = With(events1[6], thing: groupB.gameObject);
            // Helpmode alone gets two extra events, at indices 7 and 8. manager.helpmove is read
            // now, so it must already be set when MakeStages runs.
            if (name == "Helpmode")
            {
                events1.Add(With(Event(Stage.Taget.对象显现_并暂停, 0.5f), thing: manager.helpmove));
                events1.Add(Event(Stage.Taget.暂停, 0.5f));
            }
            wave1.Thingslists = events1.ToArray();

            // Wave 2: the boss, a non-spell then a spell card.
            var boss = Boss("Boss" + name, 400 * (1 + diff * 0.25f), v, kit);
            // Boss HP is 400 × (1 + diff × 0.25), for example 700 at diff 3. The group is flagged
            // as a boss group and releases the boss with no delay.
            var bossGroup = Spawner("Boss出场", wave2.transform, 0, true, new[] { boss }, new[] { new Vector2(0.5f, 1.05f) }, new[] { new Vector2(0.5f, 0.75f) });
            // The last two entries carry waitOn 2 and 4; index 2 is the 生成Boos entry.
            var events2 = new[]
            {
                With(Event(Stage.Taget.加载地图, 0), other: maps[(v + 1) % 3]),
                With(Event(Stage.Taget.放音乐, 0), clip: songs[(v + 1) % 3]),
                With(Event(Stage.Taget.生成Boos, 0.5f), thing: bossGroup.gameObject),
                With(Event(Stage.Taget.boos说话, 3), text: "就到这里吧"),
                With(Event(Stage.Taget.说话, 0.5f, 2), text: "接招吧！", who: TalkManager.Taget.rightSays, picture: kit.立绘Boss),
                With(Event(Stage.Taget.说话, 0, 4), text: "（异变在远处继续）", who: TalkManager.Taget.nobodySays),
            };
            wave2.Thingslists = events2;
            return mode;
        }

        /// <summary>
        /// A null argument keeps the event's existing value, but tagetss is overwritten on every
        /// call. A call without who therefore leaves leftSays, even on events that are not speech.
        /// </summary>
        static Stage.things With(Stage.things e, GameObject thing = null, VideoClip other = null, Sprite picture = null, string text = null,
            TalkManager.Taget who = TalkManager.Taget.leftSays, AudioClip clip = null)
        {
            e.thingsts = thing ?? e.thingsts; e.Other = other ?? e.Other; e.图片 = picture ?? e.图片; e.Text = text ?? e.Text; e.tagetss = who; e.clip = clip ?? e.clip;
            return e;
        }

        /// <summary>A Summons with one group releasing its enemies addtimes apart.</summary>
        static Summons Spawner(string name, Transform stage, float addtimes, bool boss, GameObject[] enemies, Vector2[] from, Vector2[] to)
        {
            // One group per Summons, starting at time 0. enemies, from and to are parallel arrays,
            // and Back is built to the length of enemies with every entry (0.5, 3).
            var summons = Obj(name, stage, 0, 0, typeof(Summons)).GetComponent<Summons>();
            summons.summons = new[]
            {
                new Summons.someenemy
                {
                    begintimes = 0, addtimes = addtimes, IsBoos = boss, enemy = enemies, from = from, Goto = to,
                    Back = Many(enemies.Length, i => new Vector2(0.5f, 3f)), ShootTime = Summons.shoottaget.异步叠加延迟_先出先打,
                    shootaddtime_when延迟 = 0.2f, effect = null,
                }
            };
            return summons;
        }

        /// <summary>An enemy prefab: Enemy with its body, collider and sprite, its movement, and its fire (EnemyShoot).</summary>
        static GameObject EnemyPrefab(string name, float hp, int diff, GameObject fire, params Type[] moves)
        {
            // Every enemy gets collider radius 20 and unit scale; Boss later widens the radius to
            // 30.
            var go = Prefab(name, typeof(Enemy), typeof(Rigidbody2D), typeof(CircleCollider2D));
            go.GetComponent<CircleCollider2D>().radius = 20;
            go.transform.localScale = Vector3.one;
            Drawn(Obj(name + "图", go.transform), 0, 0, "妖精");
            var e = go.GetComponent<Enemy>();
            // Hp and OldHp start out equal.
            e.Hp = e.OldHp = hp;
            e.PutPower = 2;
            foreach (var t in moves) go.AddComponent(t);
            // These values are set only when a Move_at was among the moves.
            if (go.GetComponent<Move_at>() is Move_at m) { m.Min_Max_Speed = new Vector2(0, 3); m.speed_plus_s = 6; m.endtime = 999; }
            if (fire != null)
            {
                var shoot = go.AddComponent<EnemyShoot>();
                shoot.DmClass = fire;
                shoot.DiffcultTage = diff;
                // Each array has four entries, one for each diff value from 0 to 3 that this file
                // passes.
                shoot.射击速度 = new[] { 1.6f, 1.3f, 1f, 0.8f };
                shoot.成功率_100Max = new[] { 60f, 80f, 100f, 100f };
                shoot.开始射击时间 = 0.8f;
                // Aimed fire is turned on only when the fire object's name is 自机狙.
                shoot.isSelfdm = fire.name == "自机狙";
                shoot.RadiusPlus = 10;
                shoot.ShootRadius = -90;
            }
            return go;
        }

        static GameObject Boss(string name, float hp, int v, Kit kit)
        {
            // With diff 3 and a null fire object, the boss itself has no EnemyShoot; its Fuka
            // objects carry the fire.
            var go = EnemyPrefab(name, hp, 3, null, typeof(Move_at), typeof(Boos), typeof(动态));
            go.GetComponent<CircleCollider2D>().radius = 30;
            go.GetComponent<动态>().normal = Art("Boss");
            var boos = go.GetComponent<Boos>();
            // Two phases: slot 0 holds only the non-spell, slot 1 holds only the spell card, and
            // both have zero offsets.
            boos.阶段HP = new[] { 0.5f, 0f };
            var nonspell = Prefab(name + "非符", typeof(Fuka)).GetComponent<Fuka>();
            nonspell.Names = "通常攻击"; nonspell.AllTimes = 15; nonspell.DmClass = kit.环弹; nonspell.射击速度 = 0.6f; nonspell.RadiusPlus = 13;
            var card = Prefab(name + "符卡", typeof(Fuka)).GetComponent<Fuka>();
            // The spell card's own HP is 0.6 of the boss's total, for example 420 of 700.
            card.Names = "符卡「幻想乡的黄昏」"; card.AllTimes = 25; card.ThisHp = hp * 0.6f; card.DmClass = kit.自机狙; card.isSelfdm = true;
            // cantUseboob is true for odd v, and StandeFuka for v divisible by 3; Lunatic (v 3)
            // gets both.
            card.射击速度 = 0.4f; card.isHaveEffect = true; card.cantUseboob = v % 2 == 1; card.StandeFuka = v % 3 == 0;
            boos.list非符 = new[] { nonspell.gameObject, null };
            boos.list符卡 = new[] { null, card.gameObject };
            boos.list非符偏移 = new Vector3[2];
            boos.list符卡偏移 = new Vector3[2];
            return go;
        }
    }
}
