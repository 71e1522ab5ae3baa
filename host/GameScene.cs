// The host's stand-in for the "Game" scene file. Art is blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        static void Game()
        {
            var s = Screen();
        }
    }
}
