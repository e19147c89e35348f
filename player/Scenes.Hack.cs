// The cheat keys of the debug build: coin offers, deal, merge and energy (GameHackController).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildHack()
        {
            Create("GameHackController").AddComponent<GameHackController>();
        }
    }
}
