using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts on an empty scene with a fresh PlayerPrefs file.</summary>
    public abstract class Fresh
    {
        protected Fresh()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
            EnginePlayer.RegisterScene("Empty", () => { });
            EnginePlayer.LoadScene("Empty");
            EnginePlayer.Errors.Clear();
            Things.Prefabs.Clear();
            TimeOut.reset();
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
