// The host's stand-in for the "Game" scene file: the play area, the player, the controls and
// windows, the background and music, and the prefabs the scripts take from the pool. The stage
// content of each mode is in StageContent.cs. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The prefabs' holder: inactive, so what stands under it never runs.</summary>
        static Transform prefabs;

        /// <summary>
        /// Puts the object under the inactive prefabs holder, so this needs GameScene to have set
        /// prefabs first; before that, parent is null and the object lands active at the scene
        /// root.
        /// </summary>
        static GameObject Prefab(string name, params Type[] types) => Obj(name, prefabs, 0, 0, types);

        /// <summary>
        /// The sprite is named after the object unless art is given; a collider is added only when
        /// radius is above 0, so the default of 0 leaves the object without one.
        /// </summary>
        static GameObject Drawn(GameObject go, float radius = 0, int layer = 0, string art = null)
        {
            go.AddComponent<SpriteRenderer>().sprite = Art(art ?? go.name);
            if (radius > 0) go.AddComponent<CircleCollider2D>().radius = radius;
            go.layer = layer;
            return go;
        }

        /// <summary>A pooled effect that fades out (this_effect).</summary>
        static GameObject EffectPrefab(string name, float fade = 0.05f, float scale = 1, params Type[] types)
        {
            // Extra types go in through Prefab, so they exist before the renderer is added; scale
            // is stored in oldscal only and is not applied to the transform here.
            var go = Drawn(Prefab(name, types));
            var e = go.AddComponent<this_effect>();
            e.oldcolor = Color.white;
            e.oldscal = new Vector3(scale, scale, 1);
            e.iscolorDuce = true;
            e.ducenums_percents = fade;
            e.RangeX = e.RangeY = 5;
            return go;
        }

        static GameObject TextEffectPrefab(string name, int size)
        {
            // The this_Text component's text field points back at its own GameObject, and the
            // effect's text field points at the Text created here.
            var go = UI(name, prefabs, 0, 0, 300, 60, typeof(Text), typeof(this_Text), typeof(this_TextEffect));
            var t = go.GetComponent<Text>();
            t.fontSize = size;
            go.GetComponent<this_Text>().text = go;
            var fx = go.GetComponent<this_TextEffect>();
            fx.text = t;
            fx.UpdateTimes_S = 0.02f;
            fx.EndTimes = 1.5f;
            fx.sizeMax = fx.end_sizeMax = 200;
            fx.y间距Max = fx.end_y间距Max = 10;
            fx.scalMax = fx.end_scalMax = new Vector2(10, 10);
            // These colors hold components outside 0..1; Unity's Color struct stores them as given
            // without clamping.
            fx.colorMax = fx.end_colorMax = new Color(2, 2, 2, 2);
            fx.colorMin = fx.end_colorMin = new Color(-1, -1, -1, -1);
            fx.end_colorDuce_P = new Vector4(0, 0, 0, -0.05f);
            fx.posMax = new Vector2(0, 40); fx.posDuce_F = new Vector2(0, 1);
            fx.end_posMax = new Vector2(0, 80); fx.end_posDuce_F = new Vector2(0, 1);
            return go;
        }

        /// <summary>An item: power or score point, on the items layer.</summary>
        static GameObject ItemPrefab(string name, bool power)
        {
            // Items get a collider of radius 10 on Layers.道具, with PickIt added before the
            // renderer.
            var go = Drawn(Prefab(name, typeof(PickIt)), 10, Layers.道具);
            var p = go.GetComponent<PickIt>();
            p.IsPowerPoint = power;
            p.oldsc = Vector3.one;
            p.ScalDuce_P = 0.05f;
            return go;
        }

        // ---- player shots ----
        static GameObject ShotPrefab(string name, bool charge = false, bool homing = false, bool cutter = false, bool bomb = false)
        {
            // The flags combine: charge or cutter gives a CZidan with three frame sprites, and
            // anything else gives a Zidan; homing and bomb add their components on top of either,
            // so a shot that is both charge and homing carries CZidan and ZidanGotoEnemy.
            var go = Drawn(Prefab(name), 8, Layers.自机子弹);
            if (charge || cutter)
            {
                var c = go.AddComponent<CZidan>();
                c.sprite = go.GetComponent<SpriteRenderer>();
                // Frame sprites take the name plus a digit; for "蓄力弹" they are "蓄力弹1", "蓄力弹2" and
                // "蓄力弹3", each a separate cached sprite.
                c.ImageList = new[] { Art(name + "1"), Art(name + "2"), Art(name + "3") };
                c.mid_time = 0.1f;
                c.OldScals = Vector3.one;
                c.SpeedPlus = 5;
                c.偏移 = new Vector2(0, 20);
                if (cutter) go.AddComponent<CutDm>().碾碎几率 = 50;
            }
            else go.AddComponent<Zidan>().oldcolor = Color.white;
            if (homing)
            {
                var h = go.AddComponent<ZidanGotoEnemy>();
                h.AddRadiusSpeed = 8;
                h.BeginTime = 0.05f;
            }
            if (bomb) go.AddComponent<BoobZidan>();
            return go;
        }

        /// <summary>A volley of count shots fanned by spread degrees around straight up (ZidanClass).</summary>
        static GameObject Volley(string name, GameObject shot, int count, float spread, float speed, float damage, float around = 90)
        {
            var zc = Prefab(name, typeof(ZidanClass)).GetComponent<ZidanClass>();
            zc.Dm = shot;
            zc.总数 = (uint)count;
            zc.DamegeList = Many(count, i => damage);
            // Offsets are centred on 0 and 12 apart: count 3 gives -12, 0, 12; count 4 gives -18,
            // -6, 6, 18; count 1 gives 0.
            zc.poslist = Many(count, i => new Vector2((i - (count - 1) / 2f) * 12, 0));
            // The random, change and speed arrays are sized to count but left at zero or null.
            zc.posrandom = new Vector2[count];
            zc.DmChange = new GameObject[count];
            // Angles spread around the given centre: count 3, spread 6, around 90 gives 84, 90,
            // 96, while a bomb volley with count 6, spread 60, around 0 gives -150, -90, -30, 30,
            // 90, 150.
            zc.radiuslist = Many(count, i => around + (i - (count - 1) / 2f) * spread);
            zc.radiusrandom = new float[count];
            zc.speedlist = new float[count];
            zc.speedrandom = new float[count];
            zc.ThisSpeed = speed;
            zc.Czidan_ScalRandom = Many(count, i => new Vector2(1, 0));
            return zc.gameObject;
        }

        /// <summary>
        /// Calls volleyOfLevel with 0 to 4 to build five volley prefabs, one per level; the style
        /// object itself sits under the given parent, not under the inactive prefabs holder, and
        /// every level gets a zero delay entry and a damage entry of 1.
        /// </summary>
        static GameObject Style(string name, Transform parent, Func<int, GameObject> volleyOfLevel, float shoottime)
        {
            var st = Obj(name, parent, 0, 0, typeof(ShootStyle)).GetComponent<ShootStyle>();
            st.Shoottime = shoottime;
            st.ShootimeDuce = new float[5];
            st.ZidanClass = Many(5, volleyOfLevel);
            st.damegeList = Many(5, i => 1f);
            st.LposAdd = new Vector3(0, 20, 0);
            return st.gameObject;
        }

        // ---- enemy bullets and patterns ----
        static GameObject BulletPrefab(string name, Dm.Tage kind = Dm.Tage.普通, params Type[] extra)
        {
            // Dm is added when the object is made, the collider has radius 6 on Layers.敌弹, and
            // extra components come last, after the renderer and collider.
            var go = Drawn(Prefab(name, typeof(Dm)), 6, Layers.敌弹);
            var dm = go.GetComponent<Dm>();
            dm.类型 = kind;
            dm.Scals = 1;
            dm.RotationDisplay = true;
            dm.SpeedPlus = 1; dm.SpeedMin = 0.5f; dm.FlagPlus = 30;
            foreach (var t in extra) go.AddComponent(t);
            return go;
        }

        /// <summary>A pattern of count bullets fanned by spread degrees (DmClass).</summary>
        static GameObject PatternPrefab(string name, GameObject bullet, int count, float spread, float speed)
        {
            // Unlike Volley the angles are centred on 0: 5 bullets with spread 15 give -30, -15,
            // 0, 15, 30, and 12 with spread 30 give -165 to 165 in steps of 30; the position and
            // speed lists are empty rather than count long.
            var dc = Prefab(name, typeof(DmClass)).GetComponent<DmClass>();
            dc.Dm = bullet;
            dc.总数 = (uint)count;
            dc.radiuslist = Many(count, i => (i - (count - 1) / 2f) * spread);
            dc.poslist = new Vector2[0];
            dc.speedlist = new float[0];
            dc.ThisSpeed = speed;
            return dc.gameObject;
        }

        /// <summary>A laser group of count lasers fanned by spread degrees (SxClass, or OxClass).</summary>
        static GameObject LaserPrefab(string name, bool ox, int count, float spread)
        {
            var group = Prefab(name, ox ? typeof(OxClass) : typeof(SxClass));
            var sx = group.GetComponent<SxClass>();
            // One body and one end prefab are shared by every head in the group; the body has a 6
            // by 12 box on Layers.激光 and the end has no collider.
            var body = Drawn(Prefab(name + "体"), 0, Layers.激光);
            body.AddComponent<BoxCollider2D>().size = new Vector2(6, 12);
            var end = Drawn(Prefab(name + "尾"));
            sx.SxBaseClass = new List<GameObject>();
            for (int i = 0; i < count; i++)
            {
                // Each head is its own child of the group, named with its index and carrying Sx
                // and its own 6 by 12 box.
                var head = Drawn(Obj(name + "头" + i, group.transform, 0, 0, typeof(Sx)), 0, Layers.激光);
                head.AddComponent<BoxCollider2D>().size = new Vector2(6, 12);
                var laser = head.GetComponent<Sx>();
                laser.Base = head; laser.Bodybase = body; laser.EndBase = end;
                // Head angles fan around 0: 2 heads with spread 30 give -15 and 15, and 3 with
                // spread 20 give -20, 0, 20.
                laser.Flag = (i - (count - 1) / 2f) * spread;
                laser.Speed = 2;
                laser.MaxBodyLength = 30;
                laser.UpdateLength = 6;
                laser.Tick = new[] { new Vector3(1, 20, 45) };
                sx.SxBaseClass.Add(head);
            }
            // A separate list holding the same heads, so adding to or removing from one list
            // leaves the other's membership unchanged.
            sx.SxClasss = new List<GameObject>(sx.SxBaseClass);
            sx.激光随机偏移 = 5;
            return group;
        }

        /// <summary>
        /// Both arrays are stored as given; the one caller passes two patterns and two angles.
        /// </summary>
        static GameObject VolleyOfPatterns(string name, GameObject[] patterns, float[] angles)
        {
            var v = Prefab(name, typeof(DmClassClass)).GetComponent<DmClassClass>();
            v.DmClasss = patterns;
            v.radiuslist = angles;
            return v.gameObject;
        }

        /// <summary>What the Game scene's content draws on: bullets, patterns and the effects of enemies.</summary>
        class Kit
        {
            public GameObject 小弹, 变速弹, 偏移弹, 折返弹, 限时弹, 停顿弹;
            public GameObject 扇弹, 自机狙, 环弹, 折返扇, 限时环, 停顿环, 激光, 偏光, 组合弹;
            public GameObject 幻影;
            public Sprite 立绘灵梦, 立绘Boss;
        }

        /// <summary>
        /// Bullets are built before the patterns that reference them, and 扇弹 and 限时环 before 组合弹,
        /// which holds both; it all goes under prefabs, so this must run after GameScene sets that
        /// holder.
        /// </summary>
        static Kit MakeKit()
        {
            var k = new Kit();
            k.小弹 = BulletPrefab("小弹");
            k.变速弹 = BulletPrefab("变速弹", Dm.Tage.变速);
            k.偏移弹 = BulletPrefab("偏移弹", Dm.Tage.变速偏移);
            k.折返弹 = BulletPrefab("折返弹", Dm.Tage.普通, typeof(Dm_GoBack));
            k.限时弹 = BulletPrefab("限时弹", Dm.Tage.偏移, typeof(Dm_destery));
            k.停顿弹 = BulletPrefab("停顿弹", Dm.Tage.普通, typeof(Dm_pause));
            // Pause timings are set on the prefab itself, so every copy made from it starts with
            // them.
            k.停顿弹.GetComponent<Dm_pause>().PauseBeginTime = 0.4f;
            k.停顿弹.GetComponent<Dm_pause>().Pausetime = 0.6f;
            k.扇弹 = PatternPrefab("扇弹", k.小弹, 5, 15, 2);
            k.自机狙 = PatternPrefab("自机狙", k.变速弹, 3, 8, 1.5f);
            k.环弹 = PatternPrefab("环弹", k.偏移弹, 12, 30, 1.5f);
            k.折返扇 = PatternPrefab("折返扇", k.折返弹, 3, 20, 2);
            k.限时环 = PatternPrefab("限时环", k.限时弹, 8, 45, 1.5f);
            k.停顿环 = PatternPrefab("停顿环", k.停顿弹, 8, 45, 2);
            k.激光 = LaserPrefab("激光", false, 2, 30);
            k.偏光 = LaserPrefab("偏光", true, 3, 20);
            k.组合弹 = VolleyOfPatterns("组合弹", new[] { k.扇弹, k.限时环 }, new[] { 0f, 180f });
            k.幻影 = Drawn(Prefab("幻影", typeof(幻影)));
            k.立绘灵梦 = Art("立绘灵梦");
            k.立绘Boss = Art("立绘Boss");
            return k;
        }

        /// <summary>
        /// The order matters: the prefabs holder is made and deactivated before any Prefab call,
        /// the controls come before the player that reads them, and the player before the windows
        /// that hold it.
        /// </summary>
        static void GameScene()
        {
            var s = Screen();
            prefabs = Obj("prefabs", null).transform;
            // Deactivating the holder keeps every script on the prefabs under it from running.
            prefabs.gameObject.SetActive(false);
            var tool = s.tool;
            // The pool roots are created at the scene root and handed to the tool from Screen().
            tool._DmList = Obj("DmList", null).transform;
            tool._ShootList = Obj("ShootList", null).transform;
            tool._EnemyList = Obj("EnemyList", null).transform;
            tool._PowerList = Obj("PowerList", null).transform;
            tool._EffectList = Obj("EffectList", null).transform;
            var things = Obj("Things", null, 0, 0, typeof(Things)).GetComponent<Things>();
            things.Stay = Obj("Stay", things.transform);
            Obj("TimeOut", null, 0, 0, typeof(TimeOut));

            // Background, music and the curtain (MapLoadManager, Map_and_Music).
            var mapManager = Obj("MapLoadManager", null, 0, 0, typeof(MapLoadManager), typeof(AudioSource), typeof(VideoPlayer), typeof(Switch_begin))
                .GetComponent<MapLoadManager>();
            mapManager.player = mapManager.GetComponent<VideoPlayer>();
            // The 幕布 is scaled to 720 by 1280 and set at z 10, in front of the maps, which sit at
            // z 20.
            mapManager.幕布 = Drawn(Obj("幕布", s.ui, 0, 0)).GetComponent<SpriteRenderer>();
            mapManager.幕布.transform.localScale = new Vector3(720, 1280, 1);
            mapManager.幕布.transform.localPosition = new Vector3(0, 0, 10);
            mapManager.GetComponent<Switch_begin>().source = mapManager.GetComponent<AudioSource>();
            tool.video = mapManager;
            var mapMusic = Obj("Map_and_Music", null, 0, 0, typeof(Map_and_Music), typeof(AudioSource), typeof(Switch_begin)).GetComponent<Map_and_Music>();
            mapMusic.GetComponent<Switch_begin>().source = mapMusic.GetComponent<AudioSource>();
            // Three tracks and three maps, named 曲1 to 曲3 and 地图1 to 地图3.
            mapMusic.Music = Many(3, i => Sound("曲" + (i + 1)));
            mapMusic.Map = Many(3, i =>
            {
                var map = UI("地图" + (i + 1), s.ui, 0, 0, 720, 1280, typeof(Back), typeof(Back_move));
                map.transform.localPosition = new Vector3(0, 0, 20);
                // The picture is three screens tall (1280 × 3) and starts fully transparent.
                var pic = UI("地图" + (i + 1) + "画", map.transform, 0, 0, 720, 1280 * 3);
                pic.AddComponent<SpriteRenderer>().sprite = Art("地图" + (i + 1));
                pic.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                map.GetComponent<Back>().back = new[] { pic.GetComponent<SpriteRenderer>() };
                var move = map.GetComponent<Back_move>();
                move.myrect = (RectTransform)pic.transform;
                move.背景数量 = 3;
                return map;
            });
            var clouds = Obj("云层", s.ui, 0, 0, typeof(auto_backmove)).GetComponent<auto_backmove>();
            clouds.canvas = s.canvas;
            clouds.movespeed = 1;
            // Two cloud copies share the "云" sprite, one at y 0 and one 1280 above it, both drawn
            // at alpha 0.3.
            clouds.background = Drawn(Obj("云1", clouds.transform, 0, 0), 0, 0, "云");
            clouds.background2 = Drawn(Obj("云2", clouds.transform, 0, 1280), 0, 0, "云");
            foreach (var cloud in new[] { clouds.background, clouds.background2 }) cloud.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);

            // Effect and what it hands out.
            var effect = Obj("Effect", null, 0, 0, typeof(Effect), typeof(AudioSource)).GetComponent<Effect>();
            effect.range = s.range.rangeObj;
            effect._voidGameobject = Prefab("空物体");
            effect._PlayMusic = effect.GetComponent<AudioSource>();
            effect._被击音效 = Sound("被击"); effect._按钮音效 = Sound("按钮"); effect._擦弹音效 = Sound("擦弹"); effect._击中音效 = Sound("击中");
            effect._击破音效 = Sound("击破"); effect._拾取音效 = Sound("拾取"); effect._生成弹幕音效 = Sound("生成弹幕"); effect._释放技能音效 = Sound("释放技能");
            effect._擦弹特效 = EffectPrefab("擦弹特效");
            effect._击中特效 = EffectPrefab("击中特效");
            effect._击破特效 = EffectPrefab("击破特效", 0.03f);
            effect._生成弹幕特效 = EffectPrefab("生成弹幕特效");
            // The two item prefabs also serve as the pickup effects.
            effect._拾取特效 = ItemPrefab("点数", false);
            effect._拾取特效2 = ItemPrefab("P点", true);
            effect._文字特效 = TextEffectPrefab("文字特效", 30);
            effect._文字特效2 = TextEffectPrefab("文字特效2", 30);
            // The title effect fades more slowly than the default 0.05 and has RandomRadius turned
            // off.
            var title = EffectPrefab("标题图", 0.01f);
            title.GetComponent<this_effect>().RandomRadius = false;
            effect._文字特效3 = title;
            var fukaIn = Prefab("符卡宣言", typeof(FukaEffectIN)).GetComponent<FukaEffectIN>();
            // The particle prefab is also built under prefabs and has isMove set.
            fukaIn.Effect = EffectPrefab("符卡粒子", 0.03f);
            fukaIn.Effect.GetComponent<this_effect>().isMove = true;
            fukaIn.pointer = 8; fukaIn.ZidanSpeed = 3; fukaIn.allNumsSpeed = 0.2f; fukaIn.Radiu = 100;
            effect._boos释放符卡特效 = fukaIn.gameObject;

            // One object carries the manager, Setting and the two transfer components; MakeWindows
            // fills in the manager.
            var managerObject = Obj("gameing_button_menager", s.ui, 0, 0, typeof(gameing_button_menager), typeof(Setting), typeof(set_to_Global), typeof(Global_to_set));
            var c = MakeControls(s.ui);
            var kit = MakeKit();
            var info = Obj("StageInfor", null, 0, 0, typeof(StageInfor)).GetComponent<StageInfor>();
            var player = MakePlayer(s, c);
            var manager = MakeWindows(managerObject.GetComponent<gameing_button_menager>(), s, c, player);
            MakeEnemyPanel(s);
            MakeTalk(s);

            info.self = player;
            info.map_And_Music = mapMusic;
            // Time and FPS read-outs sit at the top right, at x 250.
            var time = Txt("时间", s.ui, 250, 560, "", 24, 200, 40);
            time.gameObject.AddComponent<this_Text>().text = time.gameObject;
            time.gameObject.AddComponent<set_time>();
            var fps = Txt("FPS", s.ui, 250, 520, "", 20, 200, 40);
            fps.gameObject.AddComponent<ShowFPS>().text = fps;

            // Festive letters falling from the top, and a timed showcase at the start.
            var happy = Obj("happy", null, 0, 0, typeof(happy)).GetComponent<happy>();
            // Each letter becomes an inactive prefab carrying down, drawn with the sprite named
            // "字母" plus the letter.
            GameObject Letter(string l) => Drawn(Prefab("字母" + l, typeof(down)));
            happy.h = Letter("H"); happy.a = Letter("A"); happy.p = Letter("P"); happy.y = Letter("Y"); happy.b = Letter("B");
            happy.i = Letter("I"); happy.r = Letter("R"); happy.t = Letter("T"); happy.d = Letter("D");
            var take = Obj("展示", s.ui, 0, 0, typeof(take)).GetComponent<take>();
            take.takeIt = true;
            take.allTime = 2;
            // The showcase holds one image and has allTime set to 2.
            take.Things = new[] { Img("展示图", take.transform, 0, 200, 500, 300, null, "展示图").gameObject };

            var star = Obj("StageStar", null, 0, 0, typeof(StageStar)).GetComponent<StageStar>();
            star.map = mapManager;
            // The manager gets the StageStar before MakeStages builds each mode's content on it.
            manager.stage = star;
            MakeStages(star, kit, manager);
        }

        static SelfInfor MakePlayer(Common s, Controls c)
        {
            // The player root starts at (360, 256) with its movement, shooting and bomb components
            // together.
            var root = Obj("自机", null, 360, 256, typeof(SelfInfor), typeof(selfmove), typeof(Rigidbody2D), typeof(Selfshoot), typeof(BooB));
            var self = root.GetComponent<SelfInfor>();
            self.OldScals = Vector3.one;
            self.Selfsprite = Drawn(Obj("自机图像", root.transform)).GetComponent<SpriteRenderer>();
            var source = Obj("caretersource", null, 0, 0, typeof(caretersource)).GetComponent<caretersource>();
            // Each character gets seven sprites named from its name plus a suffix.
            caretersource.careter Looks(string n) => new caretersource.careter
            {
                Name = n, Normal = Art(n), 战斗 = Art(n + "战斗"), 战斗left = Art(n + "左"), 战斗right = Art(n + "右"),
                sp1 = Art(n + "1"), sp2 = Art(n + "2"), sp3 = Art(n + "3")
            };
            source.博丽灵梦 = Looks("博丽灵梦"); source.比那名居天子 = Looks("比那名居天子"); source.姜子牙 = Looks("姜子牙");
            self.caretersource = source;

            var hit = Obj("判定点", root.transform, 0, 0, typeof(Self), typeof(CircleCollider2D));
            var me = hit.GetComponent<Self>();
            me.self = self;
            me.SelfSprite = self.Selfsprite;
            // The 决死圈 starts scaled to 60, with that same value stored as its old scale, and
            // hidden.
            me.TimePause = Drawn(Obj("决死圈", hit.transform, 0, 0), 0, 0, "决死圈");
            me.TimePause.transform.localScale = new Vector3(60, 60, 1);
            me.TimePauseOldScal = new Vector3(60, 60, 1);
            me.TimePause.SetActive(false);
            me.判断点图标 = Drawn(Obj("判定点图标", hit.transform, 0, 0), 0, 0, "判定点");
            // The death effect stores 3 as its scale.
            me.死亡特效 = EffectPrefab("死亡特效", 0.02f, 3).GetComponent<this_effect>();
            self.SelfTest = me;

            // The graze ring has radius 30 and the pickup ring 60, each on its own layer; the
            // pickup area is not given the player.
            var graze = Obj("擦弹区", root.transform, 0, 0, typeof(SelfMissDm), typeof(CircleCollider2D));
            graze.layer = Layers.擦弹区;
            graze.GetComponent<CircleCollider2D>().radius = 30;
            graze.GetComponent<SelfMissDm>().self = self;
            var pickup = Obj("拾取区", root.transform, 0, 0, typeof(SelfPickUp), typeof(CircleCollider2D));
            pickup.layer = Layers.拾取区;
            pickup.GetComponent<CircleCollider2D>().radius = 60;

            var move = root.GetComponent<selfmove>();
            move.yaogan = c.摇杆.GetComponent<摇杆update>();
            move.fang = c.方向键.GetComponent<方向键update>();
            move.判定点图标 = new[] { me.判断点图标 };
            move.range = s.range;
            self.SelfMove = move;

            var shoot = root.GetComponent<Selfshoot>();
            shoot.self = self;
            self.SelfShooting = shoot;
            // Six shot prefabs shared between the eight styles below.
            var 符札 = ShotPrefab("符札");
            var 追踪符 = ShotPrefab("追踪符", homing: true);
            var 针 = ShotPrefab("针");
            var 蓄力弹 = ShotPrefab("蓄力弹", charge: true);
            var 碎弹 = ShotPrefab("碎弹", cutter: true);
            var 追踪蓄力 = ShotPrefab("追踪蓄力", charge: true, homing: true);
            var styles = Obj("ShootStyles", root.transform);
            // 灵梦 styles fire 1 + level shots, so 1 to 5 across levels 0 to 4.
            shoot.heighspeed_mA = Style("灵梦A高速", styles.transform, l => Volley("灵梦A高速" + l, 符札, 1 + l, 6, 12, 10), 0.08f);
            shoot.slowspeed_mA = Style("灵梦A低速", styles.transform, l => Volley("灵梦A低速" + l, 针, 1 + l, 2, 15, 12), 0.06f);
            shoot.heighspeed_mB = Style("灵梦B高速", styles.transform, l => Volley("灵梦B高速" + l, 追踪符, 1 + l, 10, 10, 8), 0.1f);
            shoot.slowspeed_mB = Style("灵梦B低速", styles.transform, l => Volley("灵梦B低速" + l, 追踪符, 1 + l, 4, 12, 8), 0.08f);
            // 天子 styles use integer division, 1 + l / 2, so levels 0 to 4 fire 1, 1, 2, 2, 3
            // shots.
            shoot.heighspeed_tA = Style("天子A高速", styles.transform, l => Volley("天子A高速" + l, 蓄力弹, 1 + l / 2, 8, 4, 1), 0.3f);
            shoot.slowspeed_tA = Style("天子A低速", styles.transform, l => Volley("天子A低速" + l, 蓄力弹, 1 + l / 2, 3, 5, 1), 0.3f);
            shoot.heighspeed_tB = Style("天子B高速", styles.transform, l => Volley("天子B高速" + l, 追踪蓄力, 1 + l / 2, 8, 4, 1), 0.3f);
            shoot.slowspeed_tB = Style("天子B低速", styles.transform, l => Volley("天子B低速" + l, 碎弹, 1 + l / 2, 3, 5, 1), 0.3f);

            var boob = root.GetComponent<BooB>();
            boob.self = self;
            self.SelfBoob = boob;
            var bombShot = ShotPrefab("技能弹", bomb: true);
            // Bomb volleys are centred on 0 rather than 90.
            boob.BllmBoob子弹高速 = Volley("灵梦技能弹高速", bombShot, 6, 60, 8, 20, 0);
            boob.BllmBoob子弹低速 = Volley("灵梦技能弹低速", bombShot, 4, 15, 10, 25, 0);
            boob.TZBoob子弹高速 = Volley("天子技能弹高速", bombShot, 5, 20, 8, 25, 0);
            boob.TZBoob子弹低速 = Volley("天子技能弹低速", bombShot, 3, 10, 10, 30, 0);
            // The sweep gets ClearDm and a radius 40 collider on Layers.消弹, with a stored scale of
            // 5.
            var sweep = EffectPrefab("梦想封印", 0.01f, 5, typeof(ClearDm), typeof(CircleCollider2D));
            sweep.layer = Layers.消弹;
            sweep.GetComponent<CircleCollider2D>().radius = 40;
            boob.bllmboob特效 = sweep;
            boob.bllmboob特效2 = BombShield("结界");
            boob.TZboob特效 = EffectPrefab("绯想之剑", 0.01f, 5);
            boob.TZboob特效2 = BombShield("要石");
            return self;
        }

        /// <summary>A bomb effect that is also a shield (boobeffect): it takes one hit for the player and breaks bullets.</summary>
        static GameObject BombShield(string name)
        {
            // The shield has a radius 50 collider on Layers.护盾, and its slowest fade of 0.004.
            var go = EffectPrefab(name, 0.004f, 1, typeof(boobeffect), typeof(CircleCollider2D));
            go.layer = Layers.护盾;
            go.GetComponent<CircleCollider2D>().radius = 50;
            var shield = go.GetComponent<boobeffect>();
            shield.中心 = go.GetComponent<SpriteRenderer>();
            // Two border children share the "边界" sprite.
            shield.边界 = Many(2, i => Drawn(Obj(name + "边界" + i, go.transform, 0, 0), 0, 0, "边界"));
            shield.透明度变化量 = 0.5f;
            shield.边界值 = new Vector2(0.4f, 1);
            shield.翻转量 = 90;
            shield.总体旋转量 = 30;
            return go;
        }

        /// <summary>A control's touch area: a RectButton on a child of the control's size, so it follows the scale the saved layout gives the control.</summary>
        static RectButton Touchable(GameObject go)
        {
            // The size is read once, at call time; the child then only follows the control through
            // the parent's scale, not later changes to its size.
            var size = ((RectTransform)go.transform).sizeDelta;
            return UI(go.name + "按钮", go.transform, 0, 0, size.x, size.y, typeof(RectButton)).GetComponent<RectButton>();
        }

        static RectButton RectBtn(string name, Transform parent, float x, float y, string label, float w = 200, float h = 80)
        {
            // Unlike Btn this makes a RectButton, not a Button, and wires no click.
            var go = Img(name, parent, x, y, w, h, null, "button").gameObject;
            Txt(name + "文字", go.transform, 0, 0, label, 30, w, h);
            return go.AddComponent<RectButton>();
        }

        static gameing_button_menager MakeWindows(gameing_button_menager m, Common s, Controls c, SelfInfor player)
        {
            m.self = player;
            m.setting = Layout(m.gameObject, c);

            m.PauseEffect = s.PauseEffect; m.LoadImage = s.LoadImage; m.Load = s.Load; m.imageChange = s.imageChange;
            m.加载中 = s.加载中; m.异变发生中 = s.异变发生中;
            var curtain = Img("开场幕布", s.ui, 0, 0, 720, 1280, new Color(0, 0, 0, 1));
            // The fade arrays hold one entry each: start 1, end 0, change -0.02, over an opaque
            // black curtain.
            m.StarEffect = Fader("StarEffect", s.ui, curtain);
            m.StarEffect.Star_oldcolor = new[] { 1f };
            m.StarEffect.End_oldcolor = new[] { 0f };
            m.StarEffect.colorADucelist = new[] { -0.02f };

            // The controls as the game uses them.
            m.b开火 = Touchable(c.shoot);
            // The fire control gets a RectButton child, and on itself a Button whose click calls
            // Memary_button.Turn, plus a Shoot aimed at the player.
            var memory = c.shoot.AddComponent<Memary_button>();
            c.shoot.AddComponent<Button>().onClick.AddListener(memory.Turn);
            c.shoot.AddComponent<Shoot>().Player = player.gameObject;
            m.b技能 = Touchable(c.要领);
            m.b高低速 = Touchable(c.heighspeed);
            m.b暂停 = Touchable(c.Pause);
            var show = c.HPshowing.AddComponent<ShowSelfInfor>();
            // With icons a counter gets eight icons 30 apart from x 0; otherwise it gets a text at
            // x 100.
            计数 Counter(string name, float y, bool icons)
            {
                var counter = Obj(name, c.HPshowing.transform, -100, y, typeof(计数)).GetComponent<计数>();
                if (icons) counter.infor = Many(8, i => Drawn(Obj(name + "图标", counter.transform, 30 * i, 0), 0, 0, name));
                else counter.text = Txt(name + "值", counter.transform, 100, 0, "", 24, 200, 30);
                return counter;
            }
            // The rows sit at y 30, 0, -30 and -60.
            show.hp = Counter("残机", 30, true);
            show.boob = Counter("技能存量", 0, true);
            show.power = Counter("灵力", -30, false);
            show.gread = Counter("分数", -60, false);
            player.selfInforshow = show;

            // Pause, defeat and results windows.
            m.暂停窗口 = Img("暂停窗口", s.ui, 0, 0, 600, 800, new Color(0, 0, 0, 0.7f)).gameObject;
            // The pause window's child list holds only the window itself.
            m.暂停窗口子部件 = new[] { m.暂停窗口 };
            // Each window's info text is tagged with its stage, and the three are collected into
            // stages_Texts below.
            var pauseInfo = StageText("暂停信息", m.暂停窗口.transform, stages_text_infor.Tage.进行中);
            m.b暂停继续 = RectBtn("继续", m.暂停窗口.transform, 0, -100, "继续");
            m.b暂停重开 = RectBtn("重开", m.暂停窗口.transform, 0, -200, "重新开始");
            m.b暂停退出 = RectBtn("退出", m.暂停窗口.transform, 0, -300, "保存并退出");

            m.疮痍提示窗口 = Img("疮痍提示窗口", s.ui, 0, 0, 600, 800, new Color(0, 0, 0, 0.7f)).gameObject;
            var defeatInfo = StageText("疮痍信息", m.疮痍提示窗口.transform, stages_text_infor.Tage.疮痍);
            var chances = Txt("剩余机会", m.疮痍提示窗口.transform, 0, 300, "", 30);
            m.剩余机会text = chances.gameObject.AddComponent<texts>();
            m.剩余机会text.text = chances;
            m.b满疮继续 = RectBtn("满疮继续", m.疮痍提示窗口.transform, 0, -100, "继续");
            // A Button is added next to the RectButton on the same object.
            m.继续按钮 = m.b满疮继续.gameObject.AddComponent<Button>();
            m.b满疮重开 = RectBtn("满疮重开", m.疮痍提示窗口.transform, 0, -200, "重新开始");
            m.b满疮返回 = RectBtn("满疮返回", m.疮痍提示窗口.transform, 0, -300, "结算");

            m.结算表窗口 = Img("结算表窗口", s.ui, 0, 0, 600, 800, new Color(0, 0, 0, 0.7f)).gameObject;
            var results = StageText("结算信息", m.结算表窗口.transform, stages_text_infor.Tage.End结算);
            m.结算表text = results.gameObject;
            var verdict = Txt("结算标题", m.结算表窗口.transform, 0, 330, "", 40);
            m.结算text = verdict.gameObject.AddComponent<texts>();
            m.结算text.text = verdict;
            m.b结算 = RectBtn("离开", m.结算表窗口.transform, 0, -300, "离开");
            m.stages_Texts = new[] { pauseInfo, defeatInfo, results };

            // The help mode's guide, with its button and the enemy it brings.
            m.helpmove = Img("帮助移动", s.ui, 0, 200, 600, 300, new Color(0, 0, 0, 0.6f)).gameObject;
            Txt("帮助说明", m.helpmove.transform, 0, 50, "拖动屏幕移动，按开火射击", 28, 560);
            m.b帮助1move = RectBtn("明白了", m.helpmove.transform, 0, -80, "明白了");
            // The guide starts hidden.
            m.helpmove.SetActive(false);
            return m;
        }

        static stages_text_infor StageText(string name, Transform parent, stages_text_infor.Tage tage)
        {
            // Every stage text is a 560 by 300 box at y 150, size 22, with its own texts and
            // stages_text_infor.
            var t = Txt(name, parent, 0, 150, "", 22, 560, 300);
            t.gameObject.AddComponent<texts>().text = t;
            var info = t.gameObject.AddComponent<stages_text_infor>();
            info.tage = tage;
            return info;
        }

        static void MakeEnemyPanel(Common s)
        {
            // The panel's collider covers the whole 720 by 1280 area on Layers.版面.
            var panel = Obj("Enemy数量", s.ui, 0, 0, typeof(Enemy数量), typeof(BoxCollider2D));
            panel.layer = Layers.版面;
            panel.GetComponent<BoxCollider2D>().size = new Vector2(720, 1280);
            var e = panel.GetComponent<Enemy数量>();
            e.EnemyAlls = new List<GameObject>();
            var bar = UI("敌人信息", s.ui, 0, 600, 720, 60);
            var face = Img("敌人头像", bar.transform, -320, 0, 50, 50);
            e.EnemyImage = face.gameObject.AddComponent<this_Image>();
            e.EnemyImage.Imageof = face.gameObject;
            var hp = Txt("Boss阶段", bar.transform, -200, 0, "", 20, 120, 30);
            e.EnemyHpnums = hp.gameObject.AddComponent<this_Text>();
            e.EnemyHpnums.text = hp.gameObject;
            e.Enemy血条 = Img("敌人血条", bar.transform, 0, 10, 400, 10, new Color(1, 0, 0, 1)).rectTransform;
            e.Fuka血条 = Img("符卡血条", bar.transform, 0, -10, 400, 15, new Color(0, 0, 1, 1)).rectTransform;
            e.Fuka时间 = Txt("符卡时间", bar.transform, 150, -40, "", 22, 400, 30);
            e.敌人位置提示 = Img("敌人位置", s.ui, 0, -630, 40, 20).gameObject;
            e.left = -200;
        }

        static void MakeTalk(Common s)
        {
            var talk = Obj("TalkManager", s.ui, 0, 0, typeof(TalkManager)).GetComponent<TalkManager>();
            talk.all = Img("对话框", s.ui, 0, -300, 700, 500, new Color(0, 0, 0, 0.5f)).gameObject;
            talk.left = Img("左立绘", talk.all.transform, -200, 150, 250, 400);
            talk.right = Img("右立绘", talk.all.transform, 200, 150, 250, 400);
            talk.text = Txt("对话", talk.all.transform, 0, -150, "", 26, 650, 150);
            talk.timeduce = Txt("对话倒计时", talk.all.transform, 300, -220, "", 20, 80, 30);
            talk.continius = RectBtn("继续对话", talk.all.transform, 250, -150, "继续", 160, 60);
            talk.nosprite = Art("无立绘");
            // The bubble is made under prefabs, so like the others it must come after the holder
            // is set.
            var cloud = UI("对话气泡", prefabs, 0, 0, 200, 60, typeof(Talkcloude));
            var bubble = cloud.GetComponent<Talkcloude>();
            bubble.对话 = Drawn(Obj("气泡", cloud.transform, 0, 40), 0, 0, "气泡");
            bubble.text = Txt("气泡文字", cloud.transform, 0, 40, "", 20, 200, 40);
            bubble.oldscals = Vector3.one;
            talk.talkcloudeobj = cloud;
            // The dialogue box starts hidden.
            talk.all.SetActive(false);
        }
    }
}
