using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SpawnIngameCoinWithDeal : SpawnWithDealCoinBase
{
    public override IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo)
    {
        var coin = Instantiate(PrefabController.Instance.GameCoinPrefabInGameplayPanel, GetProperCoinPosition(availableSlot.transform.position), Quaternion.identity, availableSlot.transform);
        var slotController = coin.GetComponent<CoinSlotController>();
        
        slotController.StartingIndex = availableSlot.Index;
        slotController.OwnerSlot = availableSlot.GetComponent<SlotSystem>();
        
        slotController.CoinType = (AllCoinTypeEnum.CoinType)spawnableCoinInfo.CoinTypeIndex; 
        
        coin.transform.localScale *= 1.1f;
        slotController.transform.localScale *= 1.1f;  
        
        slotController.CoinFrame.gameObject.SetActive(false);
        slotController.LineController.SetState(false);
        slotController.LineMergeColorPicker.SetColor(SavedCoinsDataInGame.Instance.CoinInfos[(int)slotController.CoinType].MergingMaterial);
        
        coin.SetActive(true); 
        coin.transform.SetParent(availableSlot.transform);  
        
        
        availableSlot.AddCoinOfferToThisSlot(slotController);
        SlotController.Instance.AllSlots[availableSlot.Index] = availableSlot;

        var value = spawnableCoinInfo.CoinTypeIndex;
        
        var currentOpenedCoinAmount = GameDataContainer.Instance.GetCoinByEnum(value).AmountInThisGame;
        var currentOpenedCoinMaterial = GameDataContainer.Instance.GetCoinOpenedMaterial(value);
        prevDealTypeForAnalytics = value;
        
        var i = value;
        
        if (i <= 0)
        {
            coin.GetComponent<MeshRenderer>().sharedMaterial = currentOpenedCoinMaterial;
            slotController.OpenCoin(currentOpenedCoinMaterial, currentOpenedCoinAmount, i);
        }
        else
        {
            coin.GetComponent<MeshRenderer>().sharedMaterial = GameDataContainer.Instance.GetHiddenCoinMaterial(i);
            slotController.SetCoinMaterial(currentOpenedCoinMaterial, currentOpenedCoinAmount, i, 0);
            
            slotController.CoinMaterialOpened = currentOpenedCoinMaterial;
        }
        
        // for preparing merge
        slotController.LineTriggerController.CoinMergeType = (AllCoinTypeEnum.CoinType)i;
        slotController.LineTriggerController.OwnerSlot = availableSlot;
        
        // for animation
        slotController.LineTriggerController.InvokeCheckLineMerge(slotController.LineTriggerController.transform.position, slotController);
        
        int indexVal;
        
        indexVal = 0;
        
        while (indexVal < slotController.Index)
        {
            yield return new WaitForSeconds(0.2f);
            
            DOTween.Sequence()
                .Append(coin.transform.DOMoveY(slotController.transform.position.y + 1.2f, 0.10f)
                    .SetEase(Ease.OutSine))
                .Append(coin.transform.DOMoveY(slotController.transform.position.y + 0.265f, 0.20f)
                    .SetEase(Ease.OutSine))
                .AppendCallback(() => coin.transform.position = new Vector3(coin.transform.position.x, coin.transform.position.y + 0.37f, coin.transform.position.z));

            indexVal++;
        }
    }
}
