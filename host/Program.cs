// The start: a console program that does the Unity engine player's part for the game's scripts.
// It sets the project's layers, builds the scenes "Main", "Stage", "Setting" and "Game" in code
// (Scenes.cs, with blank placeholder art), runs the frame loop and hands the game typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Start();
            string line;
            while (!EnginePlayer.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string answer = Command(line);
                if (answer != null) Console.WriteLine(answer);
            }
            return 0;
        }

        /// <summary>Layer settings, the scene builders, then the first scene.</summary>
        public static void Start()
        {
            EnginePlayer.Restart();
            Layers.Set();
            Scenes.Register();
            EnginePlayer.LoadScene("Main");
        }

        /// <summary>Runs one typed command; returns what it prints, if anything.</summary>
        public static string Command(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return null;
            float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "click":
                    var button = Find<Button>(words[1]);
                    if (button == null) return "no button " + words[1];
                    button.onClick.Invoke();
                    EnginePlayer.Frame();
                    return null;
                case "tap":
                    var target = EnginePlayer.AllObjects().FirstOrDefault(o => o.name == words[1] && o.activeInHierarchy);
                    if (target == null) return "no object " + words[1];
                    var p = target.transform.position;
                    EnginePlayer.Touch(99, p.x, p.y);
                    EnginePlayer.Frame();
                    EnginePlayer.Lift(99);
                    EnginePlayer.Frame();
                    // As the engine's event system does, a finger lifted on a UI button clicks it.
                    target.GetComponent<Button>()?.onClick.Invoke();
                    EnginePlayer.Frame();
                    return null;
                case "touch": EnginePlayer.Touch(int.Parse(words[1]), F(2), F(3)); EnginePlayer.Frame(); return null;
                case "lift": EnginePlayer.Lift(int.Parse(words[1])); EnginePlayer.Frame(); return null;
                case "key":
                    EnginePlayer.Key(Enum.Parse<KeyCode>(words[1]), words.Length < 3 || words[2] == "down");
                    EnginePlayer.Frame();
                    return null;
                case "wait": EnginePlayer.Run(F(1)); return null;
                case "show": return Show();
                case "quit": EnginePlayer.QuitRequested = true; return null;
                default: return "unknown command " + words[0];
            }
        }

        static T Find<T>(string name) where T : Component =>
            EnginePlayer.AllObjects().Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>Visible: active, in front of the camera's far plane, not fully transparent, not squashed flat.</summary>
        static bool Visible(GameObject o, Color c) =>
            o.activeInHierarchy && o.transform.position.z < 1000 && c.a > 0.01f && o.transform.lossyScale.x != 0 && o.transform.lossyScale.y != 0
            && !(o.transform is RectTransform r && (r.sizeDelta.x == 0 || r.sizeDelta.y == 0));

        /// <summary>The scene's name, every visible text, and the visible pictures counted by object name.</summary>
        public static string Show()
        {
            var lines = new List<string> { "scene " + EnginePlayer.SceneName };
            var pictures = new SortedDictionary<string, int>(StringComparer.Ordinal);
            foreach (var o in EnginePlayer.AllObjects())
            {
                if (o.GetComponent<Text>() is Text t && t.enabled && !string.IsNullOrEmpty(t.text) && Visible(o, t.color))
                    lines.Add($"text {o.name}: {t.text.Replace("\n", " / ")}");
                if (o.GetComponent<TextMesh>() is TextMesh m && !string.IsNullOrEmpty(m.text) && o.activeInHierarchy)
                    lines.Add($"text {o.name}: {m.text.Replace("\n", " / ")}");
                if (o.GetComponent<SpriteRenderer>() is SpriteRenderer s && s.sprite != null && Visible(o, s.color)
                    || o.GetComponent<Image>() is Image i && i.enabled && Visible(o, i.color))
                    pictures[o.name] = pictures.TryGetValue(o.name, out int n) ? n + 1 : 1;
            }
            lines.Add("pictures " + string.Join(", ", pictures.Select(p => p.Value > 1 ? $"{p.Key} x{p.Value}" : p.Key)));
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>The project's layer settings: numbers fixed by the code, and those the scenes pick.</summary>
    public static class Layers
    {
        public const int 激光 = 8, 自机子弹 = 9, 敌人 = 10, 自机 = 11, 敌弹 = 12, 擦弹区 = 13, 拾取区 = 14, 道具 = 15, 消弹 = 16, 版面 = 17, 护盾 = 18;

        public static void Set()
        {
            for (int a = 0; a < 32; a++)
                for (int b = 0; b < 32; b++)
                    Physics2D.IgnoreLayerCollision(a, b, true);
            foreach (var (a, b) in new[] { (自机, 敌人), (自机, 敌弹), (自机, 激光), (自机子弹, 敌人), (擦弹区, 敌弹), (擦弹区, 激光),
                                            (拾取区, 道具), (版面, 敌人), (消弹, 敌弹), (护盾, 敌弹) })
                Physics2D.IgnoreLayerCollision(a, b, false);
        }
    }
}
