using Xunit;

namespace Game.Tests
{
    public class MoneyEnergyTests : GameTestBase
    {
        [Fact]
        public void MoneyChangesAndIsKeptAcrossStarts()
        {
            LoadGameScene();
            object shown = null;
            GameEventManager.Instance.Subscribe(EventTypes.UPDATE_MONEY_TEXT, value => shown = value);
            MoneyManager.Instance.SetMoneyAmount(100);
            MoneyManager.Instance.ChangeMoneyAmount(-30.5f);
            Assert.Equal(69f, shown);

            Restart();
            LoadGameScene();
            Assert.Equal(69, GlobalVariables.GameData.UserMoneyAmount);
        }
    }
}
