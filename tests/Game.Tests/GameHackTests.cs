using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameHackTests : GameTestBase
    {
        private static void Key(KeyCode key) { Input.PressKey(key); Engine.Frame(); }

        [Fact]
        public void CheatKeysChangeEnergyDealMergeAndOpenCoinOffers()
        {
            LoadGameScene();
            int energy = EnergyController.Instance.GetCurrentEnergyAmount(), coins = SlotController.Instance.GetAllCoinsInTheGame().Count;
            Key(KeyCode.Alpha8);
            Key(KeyCode.I);
            Key(KeyCode.I);
            Assert.Equal(energy - 1, EnergyController.Instance.GetCurrentEnergyAmount());

            Key(KeyCode.Alpha3);
            Engine.Run(2f);
            Assert.True(SlotController.Instance.GetAllCoinsInTheGame().Count > coins);

            int merges = 0;
            GameEventManager.Instance.Subscribe(EventTypes.MERGE_BUTTON_CLICKED_EVENT, _ => merges++);
            Key(KeyCode.Alpha4);
            Assert.Equal(1, merges);

            Key(KeyCode.Alpha1);
            Assert.True(ItemController.Instance.CheckAnyOfferedItemIsExist());
            Assert.NotNull(Player.Commands.Find("FreeAdIcon"));
        }
    }
}
