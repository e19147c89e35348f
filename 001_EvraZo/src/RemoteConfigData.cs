using System;

[Serializable]
public class RemoteConfigData
{
	public string AbAndVariantName;
	public string ABName;
	public bool IsBannerActive;
	public bool IsRewardedAdsActive;
	public bool IsInterstitialActive;
	public bool IsRentAlwaysActive;
	public int[] ShopLandingAfterInter;
	public bool ShopLandingAtNewSession;
	public int DealHiddenCoinAfterSlotX;
	public int MaxHiddenCoinGroupCountWithDeal;
	public float PercentageOfHiddenCoinDeal;
	public int MaxHiddenCoinCountWithDeal;
	public bool SequentialTable;
	public bool RentAndShuffleWithoutRV;
	public bool CoinOfferBonus;
	public bool RaceActive;
	public bool RaceIconHead;
	public bool RaceSmallIsInCenter;
	public int RaceFirstStartTarget;
	public int RaceNextStartHourCount;
	public bool SkipItsActive;
	public int TutorialVersion;
	public int FreeShuffleUntilCoinX;
	public int FreeRentUntilCoinX;
	public bool HighlightRent;
	public bool HighLightButtons;
	public bool NoMoreMovePanel;
	public int CheckPointType;
	public bool GDPRActive;
	public EnergySetup EnergySetup;
	public BalanceData BalanceData;
	public InterstitialAdsSetup InterstitialAdsSetup;
	public bool InterShowAfterMerge;
	public RemoteTables RemoteAllTables;
}
