// The coins offered on slots (extra-coin offers): whether one is on offer, and taking one off a slot.
public class ItemController
{
    private static readonly ItemController instance = new ItemController();
    public static ItemController Instance { get { return instance; } }

    public bool CheckAnyOfferedItemIsExist()
    {
        return SlotController.Instance.SlotSystems.Exists(x => x.ExtraCoinOfferController.GetIsCoinOfferActivation());
    }

    public void DeleteTopItemOnGivenSlot(SlotBase slot)
    {
        SlotSystem slotSystem = slot.GetComponentInParent<SlotSystem>();
        if (!slotSystem.ExtraCoinOfferController.GetIsCoinOfferActivation())
            return;
        slotSystem.ExtraCoinOfferController.SetIsCoinOfferActivation(false);
        slotSystem.RaiseExtraCoinOfferRemovedEvent();
    }
}
