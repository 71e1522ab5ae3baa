using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test on a fresh PlayerPrefs file, deleted when it ends, with a seeded Random; its scene
    /// is dropped when it ends, and a test during which a script threw fails.
    /// </summary>
    public abstract class Clean : IDisposable
    {
        readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

        protected Clean()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
            UnityEngine.Random.InitState(1);
            Things.Prefabs.Clear();
            EnginePlayer.Errors.Clear();
            global::Stage.Pause = false;
            EnginePlayer.RegisterScene("Empty", () => { });
        }

        public void Dispose()
        {
            EnginePlayer.LoadScene("Empty");
            File.Delete(prefs);
            Assert.Equal("", string.Join(Environment.NewLine, EnginePlayer.Errors));
        }
    }

    /// <summary>Each test starts on an empty scene.</summary>
    public abstract class Fresh : Clean
    {
        protected Fresh()
        {
            TimeOut.reset();
            Range.close = false;
        }

        /// <summary>A scene-held object with the given components, woken as a scene wakes them once built.</summary>
        protected static GameObject Make(string name, Transform parent = null, params Type[] types)
        {
            var go = new GameObject(name, types);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }
    }
}

namespace Game.Tests
{
    using System.Linq;
    using Host;

    /// <summary>Each test starts the host as a user would, at the Main scene.</summary>
    public abstract class Play : Clean
    {
        protected Play()
        {
            Application.targetFrameRate = -1;
            Program.Start();
        }

        /// <summary>A typed command; it must find what it names.</summary>
        protected static void Do(params string[] lines)
        {
            foreach (var line in lines) Assert.Null(Program.Command(line));
        }
        protected static void Wait(float seconds) => EnginePlayer.Run(seconds);
        protected static string Scene => EnginePlayer.SceneName;
        protected static GameObject Obj(string name) => EnginePlayer.AllObjects().First(o => o.name == name);
        protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

        /// <summary>Into the Game scene as the stage select sends the player there.</summary>
        protected static void Start(Global.Stage.GameStage stage, Global.Stage.Diffcult diff = Global.Stage.Diffcult.Easy,
            Global.Game.Careter careter = Global.Game.Careter.博丽灵梦, int tage = 0)
        {
            PlayerPrefs.SetString("isFirstPlay", "text");
            Global.Stage.StageBegin(stage, diff);
            Global.Game.ReCareter(careter, tage);
            EnginePlayer.LoadScene("Game");
            Wait(2.5f);
        }

        /// <summary>A finger put down at one point and dragged to another, then held there.</summary>
        protected static void Drag(int finger, Vector2 from, Vector2 to, float hold)
        {
            EnginePlayer.Touch(finger, from.x, from.y);
            EnginePlayer.Frame();
            EnginePlayer.Touch(finger, to.x, to.y);
            Wait(hold);
        }
    }

    /// <summary>The Game scene with its stage held on the help mode's guide, so nothing else moves on the field.</summary>
    public abstract class Field : Play
    {
        protected static SelfInfor Sandbox(Global.Game.Careter careter = Global.Game.Careter.博丽灵梦, int tage = 0)
        {
            Start(Global.Stage.GameStage.helpMode, Global.Stage.Diffcult.Lunatic, careter, tage);
            for (int i = 0; i < 30 && !global::Stage.Pause; i++) Wait(0.1f);
            Assert.True(global::Stage.Pause);
            return Get<SelfInfor>("自机");
        }

        protected static GameObject Spawn(string prefab, Vector2 at)
        {
            var enemy = UnityEngine.Object.Instantiate(Obj(prefab));
            enemy.transform.position = new Vector3(at.x, at.y, 0);
            return enemy;
        }

        /// <summary>An enemy pattern fired at a point, as an enemy fires it.</summary>
        protected static void Fire(string pattern, Vector2 at, float angle)
        {
            var p = Obj(pattern);
            Enemy.EnemyDmInit(Things.Get(p), p, at, angle);
        }

        /// <summary>A finger dragged by step pixels each frame, as a hand moves.</summary>
        protected static void Slide(int finger, Vector2 from, Vector2 step, int frames)
        {
            for (int i = 0; i <= frames; i++)
            {
                EnginePlayer.Touch(finger, from.x + step.x * i, from.y + step.y * i);
                EnginePlayer.Frame();
            }
        }

        protected static int Count(string name) => EnginePlayer.AllObjects().Count(o => o.name == name && o.activeInHierarchy);
    }
}
