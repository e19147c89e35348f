using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MoneyEnergyTests : GameTestBase
    {
        private static string MoneyText() { return Player.Commands.Find("MoneyText").GetComponent<TMPro.TMP_Text>().text; }

        [Fact]
        public void MoneyChangesShowsOnTheCounterAndIsKeptAcrossStarts()
        {
            LoadGameScene();
            MoneyManager.Instance.SetMoneyAmount(100);
            MoneyManager.Instance.ChangeMoneyAmount(-30.5f);
            Assert.Equal("69", MoneyText());

            Restart();
            LoadGameScene();
            Assert.Equal("69", MoneyText());

            // Hidden and shown again, the counter still follows the money.
            GameObject panel = Player.Commands.Find("ResourcePanel");
            panel.SetActive(false);
            panel.SetActive(true);
            MoneyManager.Instance.ChangeMoneyAmount(10f);
            Assert.Equal("79", MoneyText());
        }

        [Fact]
        public void FlyingMoneyCreditsAndFliesToTheCounter()
        {
            LoadGameScene();
            Transform spawnPoint = Player.Scenes.Create("SpawnPoint").transform;
            int before = int.Parse(MoneyText());
            MoneyVirtualController.Instance.SpawnMoneyVirtualAndSetForCanvas(spawnPoint, 20, null);
            Assert.Equal((before + 20).ToString(), MoneyText());
            Assert.Equal("+20", Player.Commands.Find("MoneyVirtual(Clone)/Count").GetComponent<TMPro.TMP_Text>().text);

            Engine.Run(1f);
            Assert.Null(Player.Commands.Find("MoneyVirtual(Clone)"));
        }

        [Fact]
        public void DealSpendsEnergyAndAPeriodRenewsOne()
        {
            LoadGameScene();
            int renewed = 0;
            GameEventManager.Instance.Subscribe(EventTypes.ENERGY_RENEW, _ => renewed++);
            Assert.Equal(30, EnergyController.Instance.GetCurrentEnergyAmount());

            EnergyController.Instance.ConsumeEnergy();
            Assert.Equal(29, EnergyController.Instance.GetCurrentEnergyAmount());

            Engine.Run(61f);
            Assert.Equal(30, EnergyController.Instance.GetCurrentEnergyAmount());
            Assert.Equal(1, renewed);
        }

        [Fact]
        public void RenewalStopsAtTheMaximum()
        {
            LoadGameScene();
            int renewed = 0;
            GameEventManager.Instance.Subscribe(EventTypes.ENERGY_RENEW, _ => renewed++);
            EnergyController.Instance.ConsumeEnergy();
            EnergyController.Instance.ConsumeEnergy();

            Engine.Run(181f);
            Assert.Equal(30, EnergyController.Instance.GetCurrentEnergyAmount());
            Assert.Equal(2, renewed);
        }

        [Fact]
        public void TimeWhileClosedRenewsUpToTheMaximumAndTheGiftIsNotGivenAgain()
        {
            LoadGameScene();
            for (int i = 0; i < 5; i++) EnergyController.Instance.ConsumeEnergy();
            PlayerPrefs.SetString("EnergyLastRecordTime", DateTime.Now.AddSeconds(-130).ToBinary().ToString());

            Restart();
            LoadGameScene();
            Assert.Equal(27, EnergyController.Instance.GetCurrentEnergyAmount());

            PlayerPrefs.SetString("EnergyLastRecordTime", DateTime.Now.AddSeconds(-1000).ToBinary().ToString());
            Restart();
            LoadGameScene();
            Assert.Equal(30, EnergyController.Instance.GetCurrentEnergyAmount());
        }

        [Fact]
        public void EnergySettingsSlidersChangeTheEnergySettingsAndResetPutsBackTheRemoteOnes()
        {
            LoadGameScene();
            GameObject panel = UnityEngine.Object.FindObjectOfType<EnergySettingsPanel>(true).gameObject;
            panel.SetActive(true);
            Assert.Equal("30", Player.Commands.Find("MaxEnergyAmount/Value").GetComponent<UnityEngine.UI.Text>().text);

            panel.GetComponent<EnergySettingsPanel>().MaxEnergyAmount.Slider.value = 40f;
            panel.GetComponent<EnergySettingsPanel>().RemainingMaxTimeToGiveEnergy.Slider.value = 10f;
            Assert.Equal(40, EnergyController.Instance.GetMaxEnergyAmount());
            Assert.Equal("10", Player.Commands.Find("RenewableEnergyAmount/Value").GetComponent<UnityEngine.UI.Text>().text);
            Engine.Run(11f);
            Assert.Equal(31, EnergyController.Instance.GetCurrentEnergyAmount());

            Player.Commands.Click("ResetButton");
            Assert.Equal(30, EnergyController.Instance.GetMaxEnergyAmount());
            Assert.Equal("60", Player.Commands.Find("RemainingMaxTimeToGiveEnergy/Value").GetComponent<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void SpendingTheLastEnergyRaisesRanOut()
        {
            LoadGameScene();
            object ranOut = null;
            GameEventManager.Instance.Subscribe(EventTypes.ENERGY_RAN_OUT, value => ranOut = value);
            for (int i = 0; i < 29; i++) EnergyController.Instance.ConsumeEnergy();
            Assert.Null(ranOut);

            EnergyController.Instance.ConsumeEnergy();
            Assert.Equal(0, ranOut);
            Assert.True(EnergyController.Instance.HasEnergyRanOut());
        }
    }
}
