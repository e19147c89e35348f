// Extra-coin offers put on every opened slot at once (the cheat key): each slot offers its smallest coin.
public class CoinOfferController
{
    private static readonly CoinOfferController instance = new CoinOfferController();
    public static CoinOfferController Instance { get { return instance; } }

    public void OpenCoinOffersInAllSlots(bool isOpen)
    {
        foreach (SlotSystem slot in SlotController.Instance.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)))
        {
            int coinIndex = slot.coinSpawner.GetSmallestPointInBallTable();
            slot.ExtraCoinOfferController.SetIsCoinOfferActivation(isOpen);
            slot.ExtraCoinOfferController.SetOfferCount(new SlotCoinInfo { Index = coinIndex, RewardMultiplier = 1 });
            slot.RaiseExtraCoinOfferedEvent(coinIndex, 1, "ExtraCoinOffer");
        }
    }
}
