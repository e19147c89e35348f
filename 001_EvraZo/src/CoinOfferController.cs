// Extra-coin offers put on every opened slot at once (the cheat key): each slot offers the table's smallest coin as a merge would.
public class CoinOfferController
{
    private static readonly CoinOfferController instance = new CoinOfferController();
    public static CoinOfferController Instance { get { return instance; } }

    public void OpenCoinOffersInAllSlots(bool isOpen)
    {
        foreach (SlotSystem slot in SlotController.Instance.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)))
        {
            if (isOpen)
                slot.GetSlotOpened().CoinOfferStandard(slot.coinSpawner.GetSmallestPointInBallTable(), 1);
        }
    }
}
