using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BoardTests : GameTestBase
    {
        private static SlotSystem Slot(int index)
        {
            return TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index];
        }

        [Fact]
        public void LevelStartSpawnsTheTableWithItsSlotsAndCoins()
        {
            LoadGameScene();
            Assert.Equal(SlotType.SlotOpened, Slot(0).GetSlotType());
            Assert.Equal(new[] { 0, 0, 0, 1, 1 }, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal(SlotType.SlotLocked, Slot(4).GetSlotType());
            Assert.Equal(100, Slot(4).GetSlotLocked().GetCurrentSlotPrice());
            Assert.Equal(SlotType.SlotInactive, Slot(7).GetSlotType());
            Assert.Equal(200, GlobalVariables.GameData.UserMoneyAmount);
        }

        [Fact]
        public void TapOpensALockedSlotWhenTheMoneyIsEnoughAndNotOtherwise()
        {
            LoadGameScene();
            Assert.True(Player.Commands.Tap("Slot4/Locked"));
            Engine.Run(1f);
            Assert.Equal(SlotType.SlotOpened, Slot(4).GetSlotType());
            Assert.Equal(100, GlobalVariables.GameData.UserMoneyAmount);

            Assert.True(Player.Commands.Tap("Slot5/Locked"));
            Engine.Run(1f);
            Assert.Equal(SlotType.SlotLocked, Slot(5).GetSlotType());
            Assert.Equal(100, GlobalVariables.GameData.UserMoneyAmount);
        }

        [Fact]
        public void TheBoardComesBackAfterARestart()
        {
            LoadGameScene();
            Player.Commands.Tap("Slot4/Locked");
            Engine.Run(1f);

            Restart();
            LoadGameScene();
            Assert.Equal(SlotType.SlotOpened, Slot(4).GetSlotType());
            Assert.Equal(SlotType.SlotLocked, Slot(5).GetSlotType());
            Assert.Equal(5, Slot(0).GetSlotOpened().GetAllAttachedCoins().Count);
            Assert.Equal(100, GlobalVariables.GameData.UserMoneyAmount);
        }
    }
}
