/*
 * Builds small scenes by hand to check how the game's pool, shot and timing scripts behave on the
 * engine. Things.Get hands out a copy of a prefab or a parked object, Things.Save parks it, and
 * TimeOut.Pause and Continue freeze and resume shots, bullets and stage time. Each method builds
 * its objects inside EnginePlayer.Build, then widens the Range bounds so nothing is removed for
 * leaving the area. HitTests, also here, checks hits in the Game scene.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The engine's part as the scripts rely on it, through the game's own scripts.</summary>
    public class RuntimeTests : Fresh
    {
        GameObject things;

        /// <summary>
        /// Creates the pool object with a Things component and keeps it in things for the method
        /// that follows.
        /// </summary>
        void Pool() => things = Make("Things", null, typeof(Things));

        [Fact]
        public void ThingsGet_CopiesAZidanPrefabThatWorks_AndSaveParksIt()
        {
            GameObject prefab = null, list = null;
            EnginePlayer.Build(() =>
            {
                Pool();
                things.GetComponent<Things>().Stay = Make("Stay");
                list = Make("ShootList");
                Make("GlobalTool", null, typeof(GlobalTool)).GetComponent<GlobalTool>()._ShootList = list.transform;
                var holder = Make("prefabs");
                // The holder is inactive, so the prefab under it never runs; the active copy comes
                // from Things.Get.
                holder.SetActive(false);
                prefab = Make("Shot", holder.transform, typeof(SpriteRenderer), typeof(Zidan));
                prefab.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
                prefab.GetComponent<Zidan>().selfChange = true;
                prefab.GetComponent<Zidan>().ChangeTime = 0.5f;
                Make("TimeOut", null, typeof(TimeOut));
            });
            // The bounds are set to ±5000 so the moving shot stays inside them for the whole
            // method.
            GameRange.BexScals = new Vector2(1, 1);
            Range.Zd_Xmin = Range.Zd_Ymin = -5000; Range.Zd_Xmax = Range.Zd_Ymax = 5000;
            var shot = Things.Get(prefab);
            Assert.Equal("Shot", shot.name);
            Assert.True(shot.activeInHierarchy);
            Assert.Equal(new Color(1, 0, 0, 1), shot.GetComponent<Zidan>().oldcolor);
            // Init puts the shot under the ShootList transform and sends it at angle 90, so one
            // frame raises y and leaves x at 100.
            shot.GetComponent<Zidan>().Init(null, new Vector3(100, 100, 0), Vector3.one, 5, 10, 90);
            Assert.Same(list.transform, shot.transform.parent);
            EnginePlayer.Frame();
            Assert.True(shot.transform.position.y > 100);
            Assert.Equal(100, shot.transform.position.x, 3);
            // 0.6 s is past the 0.5 s ChangeTime, so the shot has made its change.
            EnginePlayer.Run(0.6f);
            Assert.True(shot.GetComponent<Zidan>().Changeed);

            // Save deactivates the shot and moves it under Stay; it stops moving, the prefab stays
            // at y 0, and the next Get returns this same object.
            Things.Save(shot);
            Assert.False(shot.activeSelf);
            Assert.Same(things.GetComponent<Things>().Stay.transform, shot.transform.parent);
            float y = shot.transform.position.y;
            EnginePlayer.Frame();
            Assert.Equal(y, shot.transform.position.y);
            Assert.Equal(0, prefab.transform.position.y);
            Assert.Same(shot, Things.Get(prefab));
            // A second Init clears Changeed, so a reused shot starts its change again.
            shot.GetComponent<Zidan>().Init(null, new Vector3(100, 100, 0), Vector3.one, 5, 10, 90);
            EnginePlayer.Frame();
            Assert.False(shot.GetComponent<Zidan>().Changeed);
        }

        [Fact]
        public void TimeOutPause_StopsShotsBulletsAndTheStageScript()
        {
            GameObject shot = null, bullet = null;
            global::Stage stage = null;
            EnginePlayer.Build(() =>
            {
                Pool();
                things.GetComponent<Things>().Stay = Make("Stay");
                Make("TimeOut", null, typeof(TimeOut));
                shot = Make("Shot", null, typeof(SpriteRenderer), typeof(Zidan));
                bullet = Make("Bullet", null, typeof(Dm));
                stage = Make("Stage", null, typeof(global::Stage)).GetComponent<global::Stage>();
                // The one stage event starts at time 999, so nothing spawns during the method.
                stage.Thingslists = new[] { new global::Stage.things { taget = global::Stage.Taget.生成怪物, begintime = 999, IfIndexthingsDoitSummon = -1 } };
            });
            GameRange.BexScals = new Vector2(1, 1);
            Range.Zd_Xmin = Range.Zd_Ymin = Range.Dm_Xmin = Range.Dm_Ymin = -5000;
            Range.Zd_Xmax = Range.Zd_Ymax = Range.Dm_Xmax = Range.Dm_Ymax = 5000;
            shot.GetComponent<Zidan>().Speed = 10;
            shot.GetComponent<Zidan>().Radius = 90;
            var dm = bullet.GetComponent<Dm>();
            dm.Base = bullet; dm.Save = true; dm._Speed_ = 2; dm._Flag_ = -90;
            stage.Begin();
            EnginePlayer.Frame();
            // Pausing after one frame freezes the shot, the bullet and the stage clock for 0.5 s;
            // after Continue, 0.1 s moves the shot up, the bullet down and the clock on.
            TimeOut.Pause();
            Vector3 a = shot.transform.position, b = bullet.transform.position;
            float t = stage.thisTime;
            EnginePlayer.Run(0.5f);
            Assert.Equal((a, b, t), (shot.transform.position, bullet.transform.position, stage.thisTime));
            TimeOut.Continue();
            EnginePlayer.Run(0.1f);
            Assert.True(shot.transform.position.y > a.y && bullet.transform.position.y < b.y && stage.thisTime > t);
        }
    }

    /// <summary>Hits and collisions in the Game scene: shots against enemies, bullets against the player.</summary>
    public class HitTests : Field
    {
        [Fact]
        public void PlayerShot_LowersEnemyHp_AndAtZeroTheEnemyGoesAtFrameEndWithDrops()
        {
            var self = Sandbox();
            var enemy = Spawn("妖精Easy", (Vector2)self.transform.position + new Vector2(0, 300));
            Wait(0.5f);
            // Half a second after spawning, the enemy is seen and listed; shots lower its Hp below
            // 40 and count as hits.
            Assert.True(enemy.GetComponent<Enemy>().see);
            Assert.Contains(enemy, Enemy数量.Object.EnemyAlls);
            Do("tap 开火");
            Wait(0.3f);
            Assert.True(enemy.GetComponent<Enemy>().Hp < 40);
            Assert.True(Global.Game.shootin > 0);
            Wait(2);
            // By the frame's end the dead enemy is destroyed, no null entry stays in the list, and
            // a P点 item has dropped.
            Assert.True(enemy == null);
            Assert.DoesNotContain(Enemy数量.Object.EnemyAlls, e => e == null);
            Assert.Contains(EnginePlayer.AllObjects(), o => o.name == "P点" && o.activeInHierarchy);
        }

        [Fact]
        public void EnemyBullet_OnSelf_OpensTheRescueWindow_AndWithoutABombCostsALife()
        {
            var self = Sandbox();
            var me = self.SelfTest;
            Fire("扇弹", (Vector2)me.transform.position + new Vector2(0, 20), -90);
            Wait(0.1f);
            Assert.True(me.是否决死);
            Assert.True(Obj("决死圈").activeSelf);
            // Without a bomb, the window closes after 0.6 s: one life is lost, the player blinks
            // while invincible and goes back to the start point.
            Wait(0.6f);
            Assert.False(me.是否决死);
            Assert.Equal(2, self.Hp);
            Assert.True(me.thisHelpTime > 0 && me.is闪烁);
            Assert.Equal((Vector2)Range.InRange(0.5f, 0.1f), (Vector2)self.transform.position);

            Wait(0.6f);
            // With no bombs and no invincibility or rest time left, a hit opens no rescue window
            // and costs a life at once.
            self.Boob = 0;
            me.thisHelpTime = 0;
            me.休息剩余时间 = 0;
            Fire("扇弹", (Vector2)me.transform.position + new Vector2(0, 20), -90);
            Wait(0.1f);
            Assert.False(me.是否决死);
            Assert.Equal(1, self.Hp);
        }
    }
}
