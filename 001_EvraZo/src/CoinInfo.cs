/*
 * Serializable coin data that holds the coin's index, count, open and closed flags, materials and
 * in-game amount, along with nested offer reward rules. Each rule pairs a merge condition type
 * with a bonus chance and an offer that has an offer type and bonus money. Index and CoinType are
 * both read-only views of coinIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CoinInfo : BaseData
{
    public int  coinIndex;
    public int  CoinCount;
    public bool HasOpened;
    public bool HasClosed;
    public bool test_bool;
    public OfferRewardInfo OfferReward = new OfferRewardInfo();

    public int Index => coinIndex;
    public int CoinType => coinIndex;

    public List<Material> Materials;
    public float AmountInThisGame;
    public bool IsClosed => HasClosed;

    /// <summary>
    /// This is the only method that sets HasClosed, and IsClosed reads that flag back.
    /// </summary>
    public void CloseCoin()
    {
        HasClosed = true;
    }

    [Serializable]
    public class OfferRewardInfo
    {
        public List<OfferCondition> offerConditions = new List<OfferCondition>();
    }

    [Serializable]
    public class OfferCondition
    {
        public MergeConditionType MergeConditionType;
        /// <summary>
        /// mergeType is a read-only alias of the MergeConditionType field.
        /// </summary>
        public MergeConditionType mergeType => MergeConditionType;
        public float GiveBonusChance;
        public Offer offer = new Offer();
    }

    [Serializable]
    public class Offer
    {
        public OfferCoinType offerType;
        public float bonusMoney;
    }
}
