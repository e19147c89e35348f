// What a successful transfer reports beside its slots: how many coins moved.
public class AdditionalDataFromSuccessfulTransfer
{
    public int MoveAmount;
}
