using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DealMergeTests : GameTestBase
    {
        private static int CoinsOnTable()
        {
            return SlotController.Instance.GetAllCoinsInTheGame().Count;
        }

        [Fact]
        public void DealButtonFillsEmptyPointsForItsPriceAndAnEnergy()
        {
            LoadGameScene();
            int coins = CoinsOnTable(), money = MoneyManager.Instance.GetMoneyAmount(), energy = EnergyController.Instance.GetCurrentEnergyAmount();
            Assert.True(Player.Commands.Click("DealButton"));
            Engine.Run(2f);
            Assert.InRange(CoinsOnTable() - coins, 3, 6);
            Assert.Equal(money - 10, MoneyManager.Instance.GetMoneyAmount());
            Assert.Equal(energy - 1, EnergyController.Instance.GetCurrentEnergyAmount());
            Assert.Equal((energy - 1) / (float)EnergyController.Instance.GetMaxEnergyAmount(),
                Engine.AllGameObjects().First(g => g.name == "EnergyFill").GetComponent<UnityEngine.UI.Image>().fillAmount, 3);

            // Each deal gives coins of the kinds on the table again, not only the first ones.
            for (int deal = 0; deal < 2; deal++)
            {
                coins = CoinsOnTable();
                Player.Commands.Click("DealButton");
                Engine.Run(2f);
                Assert.True(CoinsOnTable() > coins);
            }
        }

        [Fact]
        public void NoCoinIsDealtWithoutTheMoneyOrTheEnergy()
        {
            LoadGameScene();
            int coins = CoinsOnTable();
            MoneyManager.Instance.SetMoneyAmount(5);
            Player.Commands.Click("DealButton");
            Engine.Run(2f);
            Assert.Equal(coins, CoinsOnTable());

            MoneyManager.Instance.SetMoneyAmount(100);
            EnergyController.Instance.ChangeCurrentEnergyAmount(-EnergyController.Instance.GetCurrentEnergyAmount(), false);
            Player.Commands.Click("DealButton");
            Engine.Run(2f);
            Assert.Equal(coins, CoinsOnTable());
            Assert.Equal(100, MoneyManager.Instance.GetMoneyAmount());
        }
    }
}
