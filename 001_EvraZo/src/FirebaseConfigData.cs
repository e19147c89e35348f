/*
 * The remote config's values as Firebase gives them, before they are parsed into RemoteConfigData.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirebaseConfigData
{
    public string AbAndVariantNameKey;
    public string AbNameKey;
    public bool IsBannerAdsActive;
    public bool IsInterstitialActive;
    public bool IsRewardedAdsActive;
    public bool IsRentAlwaysActive;
    public bool ShopLandingAtNewSession;
    public bool ShopLandingAfterInter;
    public int DealHiddenCoinAfterSlotX;
    public int MaxHiddenCoinCountWithDeal;
    public int MaxHiddenCoinGroupCountWithDeal;
    public int PercentageOfHiddenCoinDeal;
    public bool SequentialTable;
    public bool RentAndShuffleWithoutRV;
    public int CoinOfferBonus;
    public bool IsRaceActive;
    public string RaceIconHead;
    public bool RaceSmallIsInCenterKey;
    public int RaceFirstStartTarget;
    public int RaceNextStartHourCount;
    public string EnergyType;
    public int EnergyInitialMaxAmount;
    public int EnergyRefillTimer;
    public int EnergyRefillRV;
    public int EnergyRefillPeriod;
    public int EnergyDecreaseAtDeals;
    public bool EnergyGiftAtFirstTime;
    public bool SkipItsActive;
    public int TutorialVersion;
    public int FreeShuffleUntilCoinX;
    public int FreeRentUntilCoinX;
    public bool HighlightRent;
    public bool HighLightButtons;
    public bool NoMoreMovePanel;
    public int CheckPointType;
    public bool GDPRActive;
    public string BalanceData;
    public string InterstitialAdsSetup;
    public bool InterShowAfterMerge;
    public string RemoteTables;

    public RemoteTables GetRemoteTables()
    {
        return string.IsNullOrEmpty(RemoteTables) ? new RemoteTables() : JsonUtility.FromJson<RemoteTables>(RemoteTables);
    }
}

public static class RemoteTablesExtensions
{
    /// <summary>
    /// The parsed remote config, holding these tables.
    /// </summary>
    public static RemoteConfigData AssignFirebaseConfigDataWithRemoteTable(this RemoteTables tables, FirebaseConfigData data)
    {
        int energyType;
        int.TryParse(data.EnergyType, out energyType);
        return new RemoteConfigData
        {
            AbAndVariantName = data.AbAndVariantNameKey,
            ABName = data.AbNameKey,
            IsBannerActive = data.IsBannerAdsActive,
            IsRewardedAdsActive = data.IsRewardedAdsActive,
            IsInterstitialActive = data.IsInterstitialActive,
            IsRentAlwaysActive = data.IsRentAlwaysActive,
            ShopLandingAtNewSession = data.ShopLandingAtNewSession,
            DealHiddenCoinAfterSlotX = data.DealHiddenCoinAfterSlotX,
            MaxHiddenCoinGroupCountWithDeal = data.MaxHiddenCoinGroupCountWithDeal,
            PercentageOfHiddenCoinDeal = data.PercentageOfHiddenCoinDeal,
            MaxHiddenCoinCountWithDeal = data.MaxHiddenCoinCountWithDeal,
            SequentialTable = data.SequentialTable,
            RentAndShuffleWithoutRV = data.RentAndShuffleWithoutRV,
            CoinOfferBonus = data.CoinOfferBonus > 0,
            RaceActive = data.IsRaceActive,
            RaceIconHead = data.RaceIconHead == "true",
            RaceSmallIsInCenter = data.RaceSmallIsInCenterKey,
            RaceFirstStartTarget = data.RaceFirstStartTarget,
            RaceNextStartHourCount = data.RaceNextStartHourCount,
            SkipItsActive = data.SkipItsActive,
            TutorialVersion = data.TutorialVersion,
            FreeShuffleUntilCoinX = data.FreeShuffleUntilCoinX,
            FreeRentUntilCoinX = data.FreeRentUntilCoinX,
            HighlightRent = data.HighlightRent,
            HighLightButtons = data.HighLightButtons,
            NoMoreMovePanel = data.NoMoreMovePanel,
            CheckPointType = data.CheckPointType,
            GDPRActive = data.GDPRActive,
            EnergySetup = new EnergySetup
            {
                EnergyType = energyType,
                EnergyInitialMaxAmount = data.EnergyInitialMaxAmount,
                EnergyRefillTimer = data.EnergyRefillTimer,
                EnergyRefillRV = data.EnergyRefillRV,
                EnergyRefillPeriod = data.EnergyRefillPeriod,
                EnergyDecreaseAtDeals = data.EnergyDecreaseAtDeals,
                EnergyGiftAtFirstTime = data.EnergyGiftAtFirstTime ? 1 : 0
            },
            BalanceData = string.IsNullOrEmpty(data.BalanceData) ? null : JsonUtility.FromJson<BalanceData>(data.BalanceData),
            InterstitialAdsSetup = string.IsNullOrEmpty(data.InterstitialAdsSetup) ? null : JsonUtility.FromJson<InterstitialAdsSetup>(data.InterstitialAdsSetup),
            InterShowAfterMerge = data.InterShowAfterMerge,
            RemoteAllTables = tables
        };
    }
}
