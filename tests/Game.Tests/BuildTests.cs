using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BuildTests : Fresh
    {
        [Fact]
        public void StageLocks_EasyOpen_DefaultsLocked_UnlockedKeyOpens_UnknownLocked()
        {
            // With nothing stored, Easy is open while Hard and Extra are locked.
            Assert.False(Global.Stage.Lock_(Global.Stage.GameStage.Diffcult, Global.Stage.Diffcult.Easy));
            Assert.True(Global.Stage.Lock_(Global.Stage.GameStage.Diffcult, Global.Stage.Diffcult.Hard));
            Assert.True(Global.Stage.Lock_(Global.Stage.GameStage.Extra));
            // A stored lock_Hard of 0 opens Hard; helpMode and an undefined difficulty such as 9
            // stay locked.
            PlayerPrefs.SetInt("lock_Hard", 0);
            Assert.False(Global.Stage.Lock_(Global.Stage.GameStage.Diffcult, Global.Stage.Diffcult.Hard));
            Assert.True(Global.Stage.Lock_(Global.Stage.GameStage.helpMode));
            Assert.True(Global.Stage.Lock_(Global.Stage.GameStage.Diffcult, (Global.Stage.Diffcult)9));
        }

        [Fact]
        public void RunSave_RoundTripsThroughPlayerPrefs_AndNeedsTheSaveFlag()
        {
            Global.Game.NewStage(Global.Stage.GameStage.Extra, Global.Stage.Diffcult.Hard, Global.Game.Careter.比那名居天子, 1);
            Global.Game.Stage面数 = 2; Global.Game.greads = 1234; Global.Game.hps = 1;
            Global.Game.FixedSaveStage();
            // The fields are overwritten after the save, so the read must bring every one of them
            // back.
            Global.Game.Stage面数 = 9; Global.Game.greads = 0; Global.Game.careter = Global.Game.Careter.博丽灵梦;
            Assert.True(Global.Game.FixedReadStage());
            Assert.Equal((2, 1234, 1, Global.Game.Careter.比那名居天子, Global.Stage.GameStage.Extra, Global.Stage.Diffcult.Hard),
                (Global.Game.Stage面数, Global.Game.greads, Global.Game.hps, Global.Game.careter, Global.Game.StageP, Global.Game.StageDiffcult));

            // After EndGame_NotSave the read fails and leaves greads at 7, so a failed read
            // restores nothing.
            Global.Game.EndGame_NotSave();
            Global.Game.greads = 7;
            Assert.False(Global.Game.FixedReadStage());
            Assert.Equal(7, Global.Game.greads);
        }

        [Fact]
        public void TranslateRotation2_PointsAlongTheAngleRadVectorReads_InEveryQuadrant()
        {
            foreach (float angle in new[] { 30f, 120f, -150f, -60f, 390f })
            {
                Vector2 v = To.TranslateRotation2(angle);
                float back = Rad.Vector(Vector2.zero, v);
                // 390 is expected back as 30 because Rad.Vector reads angles between −180 and 180;
                // the negative angles come back as given.
                float expected = angle > 180 ? angle - 360 : angle;
                Assert.InRange(back, expected - 0.01f, expected + 0.01f);
                Assert.InRange(v.magnitude, 0.999f, 1.001f);
            }
        }

        /// <summary>A pooled bullet prefab and a DmClass of bullets fanned by 10 degrees, the second 5 to the right and 1 faster.</summary>
        (GameObject pattern, GameObject bullet) Pattern(string name, uint count)
        {
            GameObject pattern = null, bullet = null;
            EnginePlayer.Build(() =>
            {
                Make("Things", null, typeof(Things)).GetComponent<Things>().Stay = Make("Stay");
                var lists = Make("DmList");
                Make("GlobalTool", null, typeof(GlobalTool)).GetComponent<GlobalTool>()._DmList = lists.transform;
                var prefabs = Make("prefabs");
                // The holder is inactive, so Build wakes neither template; live copies come from
                // Things.Get.
                prefabs.SetActive(false);
                bullet = Make("Bullet", prefabs.transform, typeof(Dm));
                pattern = Make(name, prefabs.transform, typeof(DmClass));
                var dm = pattern.GetComponent<DmClass>();
                dm.Dm = bullet;
                dm.总数 = count;
                dm.poslist = new[] { new Vector2(0, 0), new Vector2(5, 0) };
                // Three bullets take these lists in turn, wrapping back to the first entry when a
                // list is shorter than the count.
                dm.radiuslist = new[] { 0f, 10f, 20f };
                dm.speedlist = new[] { 0f, 1f };
                dm.ThisSpeed = 2;
            });
            GameRange.BexScals = new Vector2(1, 1);
            // Bounds of ±1000 keep bullets spawned near (100, 200) inside, and the Range flags are
            // cleared before any frame runs.
            Range.Dm_Xmin = -1000; Range.Dm_Xmax = 1000; Range.Dm_Ymin = -1000; Range.Dm_Ymax = 1000;
            Range.close = Range.Dmhide = Range.DmClear = false;
            return (pattern, bullet);
        }

        [Fact]
        public void DmClass_SpawnsItsBulletsAtTheirAngles_ThenGoesBackToThePool()
        {
            var (prefab, _) = Pattern("Fan", 3);
            var pattern = Things.Get(prefab);
            Enemy.EnemyDmInit(pattern, prefab, new Vector3(100, 200, 0), 90);
            var dms = new List<Dm>(pattern.GetComponent<DmClass>().Dms);
            // Worked through: base angle 90 gives 90, 100, 110; ThisSpeed 2 gives 2, 3, 2; spawn x
            // 100 gives 100, 105, 100.
            Assert.Equal(new[] { 90f, 100f, 110f }, dms.ConvertAll(d => d._Flag_));
            Assert.Equal(new[] { 2f, 3f, 2f }, dms.ConvertAll(d => d._Speed_));
            Assert.Equal(new[] { 100f, 105f, 100f }, dms.ConvertAll(d => d.transform.position.x));
            Assert.All(dms, d => Assert.Equal(200, d.transform.position.y));
            Assert.All(dms, d => Assert.Same(GlobalTool.DmList, d.transform.parent));

            // One frame with its bullets still alive leaves the pattern active.
            EnginePlayer.Frame();
            Assert.True(pattern.activeSelf);
            foreach (var d in dms) d.Destery();
            Assert.Empty(pattern.GetComponent<DmClass>().Dms);
            EnginePlayer.Frame();
            // With its last bullet gone, the next frame returns the pattern to the pool, and
            // Things.Get hands back that same object.
            Assert.False(pattern.activeSelf);
            Assert.Same(pattern, Things.Get(prefab));
        }

        [Fact]
        public void DmClassClass_FiresEveryPatternTurnedByItsAngle()
        {
            // Count 1 makes each pattern fire a single bullet, so the volley's angles 0 and 180
            // plus the base 45 give exactly 45 and 225.
            var (fan, _) = Pattern("Fan", 1);
            GameObject volley = null;
            EnginePlayer.Build(() =>
            {
                volley = Make("Volley", null, typeof(DmClassClass));
                volley.SetActive(false);
                volley.GetComponent<DmClassClass>().DmClasss = new[] { fan, fan };
                volley.GetComponent<DmClassClass>().radiuslist = new[] { 0f, 180f };
            });
            Enemy.EnemyDmInit(Things.Get(volley), volley, Vector3.zero, 45);
            var flags = new List<float>();
            for (int i = 0; i < GlobalTool.DmList.childCount; i++)
                if (GlobalTool.DmList.GetChild(i).GetComponent<Dm>() is Dm dm) flags.Add(dm._Flag_);
            // Sorted because the order of bullets under DmList is not part of the check.
            flags.Sort();
            Assert.Equal(new[] { 45f, 225f }, flags);
        }

        [Fact]
        public void Fuka_RunsOutAtAllTimes_AndDestroysItself()
        {
            GameObject card = null;
            EnginePlayer.Build(() =>
            {
                card = Make("Card", null, typeof(Fuka));
                card.GetComponent<Fuka>().AllTimes = 0.5f;
            });
            card.GetComponent<Fuka>().begin(Make("Boss"), new Vector3(10, 20, 0));
            // With no target frame rate set, Run(0.4f) makes ceil(24 − 0.0001) = 24 frames of 1/60
            // s, which is short of AllTimes 0.5.
            EnginePlayer.Run(0.4f);
            Assert.True(card.GetComponent<Fuka>().Do);
            Assert.InRange(card.GetComponent<Fuka>().thistime, 0.38f, 0.42f);
            EnginePlayer.Run(0.2f);
            // Written with == so that the engine's equality operator decides; in Unity a destroyed
            // object compares equal to null.
            Assert.True(card == null);
        }
    }
}
