using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

// The parts of a slot that SlotOpened reaches through its SlotSystem.
[Serializable]
public class UICoinController
{
    public CanvasGroup canvasGroup;
    public float alpha = 1;

    public void DoCanvasGroupAlpha(float value, float duration = 0)
    {
        alpha = value;
        if (canvasGroup != null) DOVirtual.Float(canvasGroup.alpha, value, duration, x => canvasGroup.alpha = x);
    }

    public void MoveBallAppropriateCountStart(SlotSystem slotSystem, Action onComplete)
    {
        onComplete?.Invoke();
    }
}

[Serializable]
public class CoinOpenedSlot
{
    public SlotCoinInfo openedSlotInfo = new SlotCoinInfo();

    public SlotCoinInfo GetOpenedSlotInfo()
    {
        return openedSlotInfo;
    }
}

[Serializable]
public class CoinSpawnerSlot
{
    public int[] SpawnableCoinsIndex = new int[0];
    public int LastSpawnedCoinIndex;
    public List<CoinInfo> CoinScriptables = new List<CoinInfo>();
    public Vector3 DropModule;
    public Vector3 spawnPos;

    public void SpawnMergedCoin(SlotSystem slotSystem, SlotPlacePoint slotPlacePoint, int coinIndex, int price, SlotCoinType slotCoinType)
    {
        SpawnManager.Instance.StartCoroutine(SpawnManager.Instance.COR_Spawn(slotSystem, CoinUsageType.InGameCoin,
            CoinSpawnReason.AfterMerge, coinIndex + 1, 1, false, Guid.NewGuid().ToString()));
    }
}

[Serializable]
public class CoinBreakerSlot
{
    public bool BreakableFromMerge;

    public void SetBreakableFromMerge()
    {
        BreakableFromMerge = true;
    }
}

[Serializable]
public class TargetReachPanelController
{
    [Serializable]
    public class TargetReach
    {
        public float SavedBonusMoney;
    }

    public bool TargetReachActive;
    public TargetReach ActiveTarget = new TargetReach();

    public bool IsTargetReachActive()
    {
        return TargetReachActive;
    }

    public TargetReach GetActiveTarget()
    {
        return ActiveTarget;
    }

    public void OnTargetReaching(SlotSystem slotSystem, TargetReach target)
    {
        target.SavedBonusMoney = 0;
    }

    public void ChangeTargetReachPanelActive(bool value)
    {
        TargetReachActive = value;
    }
}

[Serializable]
public class SlotCoinSpawner
{
    public bool HasFreezeInMerge;

    public int GetSmallestPointInBallTable()
    {
        var coins = TableManager.Instance.GetCurrentActiveTable().GetSlotController().GetAllCoinsInTheGame();
        return coins.Count == 0 ? 0 : coins.Min(x => x.Index);
    }

    public bool GetHasFreezeInMerge()
    {
        return HasFreezeInMerge;
    }
}

[Serializable]
public class SlotDataProcess
{
    public int comboIndex;

    public string comboIndexText()
    {
        return "x" + comboIndex;
    }
}

// The slot's coin offer; the coin info it sets is the slot's CoinOpenedSlot (SlotSystem hands it on).
[Serializable]
public class ExtraCoinOfferController : CoinOpenedSlot
{
    public bool IsCoinOfferActivation;
    public bool HandTutorialActive;
    public SlotCoinInfo VirtualReward;

    public void VirtualCreate(Transform moneyVirtualSpawnPoint, Transform moneyIndicatorSpawnPoint)
    {
        VirtualReward = openedSlotInfo;
    }

    public void DeleteVirtualRewardNormal()
    {
        VirtualReward = null;
    }

    public void DeleteVirtualRewardFrozen()
    {
        VirtualReward = null;
    }

    public bool GetIsCoinOfferActivation()
    {
        return IsCoinOfferActivation;
    }

    public void SetIsCoinOfferActivation(bool value)
    {
        IsCoinOfferActivation = value;
    }

    public void DoInitializedHandTutImg(bool value)
    {
        HandTutorialActive = value;
    }

    public void SetOfferCount(SlotCoinInfo info)
    {
        openedSlotInfo = info;
    }

    public SlotCoinInfo GetCoinOpenedSlotInfo()
    {
        return openedSlotInfo;
    }
}

[Serializable]
public class OptionalShadow
{
    public GameObject Shadow;
    public GameObject Background;

    public void SetVisible()
    {
        if (Shadow != null) Shadow.SetActive(true);
    }

    public void SetInvisible()
    {
        if (Shadow != null) Shadow.SetActive(false);
    }

    public void DisableBackground()
    {
        if (Background != null) Background.SetActive(false);
    }
}
