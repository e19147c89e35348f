/*
 * Lists of coin indexes, usage types and identifiers; all start null until assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlotCoinInfo : CoinInfo
{
    public new int Index;
    public float RewardMultiplier;
    public float CoinBonusValue;
    public ParticlePlayer LevelUpParticleObject;
    public List<int> PlacedCoinIndexes;
    public List<CoinUsageType> CoinUsageTypes;
    public List<string> GUUIDList;
}
