/*
 * Maps number and letter keys, polled each frame, to handlers that deal, merge, spawn coins,
 * change energy or show a merge bonus indicator. The same handlers are public for UI buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHackController : MonoBehaviour
{
    public static GameHackController Instance
    {
        get
        {
            return instance;
        }
    }
    private static GameHackController instance;

    private void Awake()
    {
        instance = this;
    }
    
    private void Start()
    {}

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            OnClickCoinOfferButton();
        }
        
        // Unlike the other keys, this one fires on release.
        if (Input.GetKeyUp(KeyCode.Alpha2))
        {
            OnClickSpawnLastOpenedCoinButton(); 
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            OnClickDeal(); 
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            OnClickMergeButton(); 
        }

        if (Input.GetKeyDown(KeyCode.Alpha8) || Input.GetKeyDown(KeyCode.U))
        {
            OnClickIncreaseEnergyCheatButton();
        }
        
        if (Input.GetKeyDown(KeyCode.Alpha9) || Input.GetKeyDown(KeyCode.I))
        {
            OnClickConsumeEnergyCheatButton();
        }
        
        if (Input.GetKeyDown(KeyCode.F))
        {
            OnClickSpawnBonusMergeIndicatorButton();
        }
    }

    public void OnClickCoinOfferButton()
    {
        CoinOfferController.Instance.OpenCoinOffersInAllSlots(true);
    }
    
    public void OnClickSpawnLastOpenedCoinButton()
    {
        SlotSystem slot = SlotController.Instance.SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotOpened) && x.GetSlotOpened().GetEmptySlotPlacePointCount() > 0);
        if (slot == null) return;
        // This spawns one in-game coin, numbered one past the last opened coin, into the first
        // opened slot with a free place point. It does nothing when no such slot exists.
        SpawnManager.Instance.StartCoroutine(SpawnManager.Instance.COR_Spawn(slot, CoinUsageType.InGameCoin, CoinSpawnReason.ByDeal,
            GlobalVariables.CurrentLevelData.GetLastOpenedCoinNumber() + 1, 1, false, System.Guid.NewGuid().ToString()));
    }

    public void OnClickDeal()
    {
        // Deal runs its own slot, permission and energy checks, so a blocked deal does nothing
        // here.
        StartCoroutine(DealController.Instance.Deal());
    }
    
    public void OnClickMergeButton()
    {
        SlotController.Instance.MergeAllMergeableSlots();
    }
    
    public void OnClickIncreaseEnergyCheatButton()
    {
        EnergyController.Instance.ChangeCurrentEnergyAmount(1, false);
    }
    
    public void OnClickConsumeEnergyCheatButton()
    {
        EnergyController.Instance.ConsumeEnergy();
    }
    
    public void OnClickSpawnBonusMergeIndicatorButton()
    {
        SlotController.Instance.SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotOpened)).RaiseShowMoneyForMergeBonusEvent(3);
    }
    public void ChangeEnergyAmount(int value)
    {
        // The difference is passed so that the energy ends at value; for example, 3 current and 5
        // requested adds 2.
        EnergyController.Instance.ChangeCurrentEnergyAmount(value - EnergyController.Instance.GetCurrentEnergyAmount(), false);
    }
    public void OnClickChangeSkipItsCouponButton(int value)
    {
        // The three slots get value, value minus 1 and value minus 2, for example 5, 4 and 3,
        // before the coupons are refreshed.
        PlayerPrefs.SetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT1.ToString(), value);
        PlayerPrefs.SetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT2.ToString(), value - 1);
        PlayerPrefs.SetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT3.ToString(), value - 2);
        NewYearEventMenu.Instance.GetNewyearCoupons(null);
    }
}
