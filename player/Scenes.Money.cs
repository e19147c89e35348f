// The game scene's money and energy: the managers that hold them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildMoney(GameObject managers)
        {
            managers.AddComponent<MoneyManager>();
            managers.AddComponent<EnergyController>();
        }
    }
}
