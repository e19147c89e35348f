/// <summary>
/// Plain energy settings: type, initial maximum, refill timer, period and ad refill, deal cost and
/// first-time gift.
/// </summary>
public class EnergySetup
{
    public int EnergyType;

    public int EnergyInitialMaxAmount;

    public int EnergyRefillTimer;

    public int EnergyRefillRV;

    public int EnergyRefillPeriod;

    public int EnergyDecreaseAtDeals;

    public int EnergyGiftAtFirstTime;
}
