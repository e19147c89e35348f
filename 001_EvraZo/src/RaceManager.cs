/*
 * Runs the timed coin race as a persistent singleton whose race state lives in PlayerPrefs. Update
 * refreshes the rank icon each frame and, about once per second, recalculates standings through
 * PlayersDataCreator and checks whether a new race may start. A race starts when remote config
 * allows it and either TargetCoinFirst has passed the first-race threshold or, for later races,
 * NextRaceDate has passed. It ends when time runs out or any racer reaches the coin limit, which
 * pays the reward for the player's rank and advances the level.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour
{
    #region Static

    /// <summary>
    /// Set by the first instance to wake; later copies destroy themselves.
    /// </summary>
    public static RaceManager Instance;

    #endregion

    #region Serialized

    [SerializeField] private RaceSettings RaceSettings;
    public List<RaceTypes> RaceLevels;
    public List<Sprite> OrderIconSprites;
    public Image SmallOrder;
    public RacePanel RacePanel;

    #endregion

    #region Variables

    public int CurrentRaceIndex
    {
        get => PlayerPrefs.GetInt(PlayerPrefHelpers.RaceCurrentRaceIndex, 1);
        set => PlayerPrefs.SetInt(PlayerPrefHelpers.RaceCurrentRaceIndex, value);
    }

    public bool RaceActive
    {
        get => bool.Parse(PlayerPrefs.GetString(PlayerPrefHelpers.RaceActive, "False"));
        set => PlayerPrefs.SetString(PlayerPrefHelpers.RaceActive, value.ToString());
    }
    
    public DateTime StartDate
    {
        // Unset dates fall back to a fixed past value, so with no saved race IsRaceEnded is true
        // and the next-race wait has already passed.
        get => DateTime.Parse(PlayerPrefs.GetString(PlayerPrefHelpers.RaceStartDate, "1/1/2000 00:00:00"));
        set => PlayerPrefs.SetString(PlayerPrefHelpers.RaceStartDate, value.ToString());
    }

    public DateTime EndDate
    {
        get => DateTime.Parse(PlayerPrefs.GetString(PlayerPrefHelpers.RaceEndDate, "1/1/2000 00:00:00"));
        set => PlayerPrefs.SetString(PlayerPrefHelpers.RaceEndDate, value.ToString());
    }

    public DateTime NextRaceDate
    {
        get => DateTime.Parse(PlayerPrefs.GetString(PlayerPrefHelpers.RaceNextRaceDate, "1/1/2000 00:00:00"));
        set => PlayerPrefs.SetString(PlayerPrefHelpers.RaceNextRaceDate, value.ToString());
    }

    public int TargetCoin
    {
        get => PlayerPrefs.GetInt(PlayerPrefHelpers.RaceTargetCoin, 1);
        set => PlayerPrefs.SetInt(PlayerPrefHelpers.RaceTargetCoin, value);
    }

    public int TargetCoinFirst
    {
        get => PlayerPrefs.GetInt(PlayerPrefHelpers.RaceTargetCoinFirst, 1);
        set => PlayerPrefs.SetInt(PlayerPrefHelpers.RaceTargetCoinFirst, value);
    }

    /// <summary>
    /// The player's zero-based rank in the current race; it also picks which of the two GameManager
    /// AI target arrays is read and written.
    /// </summary>
    public int LastOrder
    {
        get => PlayerPrefs.GetInt(PlayerPrefHelpers.RaceRanking, 0);
        set => PlayerPrefs.SetInt(PlayerPrefHelpers.RaceRanking, value);
    }

    public int LevelIndex
    {
        get => PlayerPrefs.GetInt(PlayerPrefHelpers.RaceLevelIndex, 0);
        set => PlayerPrefs.SetInt(PlayerPrefHelpers.RaceLevelIndex, value);
    }

    public bool IsRaceActive => RaceActive;

    public bool IsTimeExpired => IsRaceEnded();

    public RaceState CurrentRaceState => RaceActive ? RaceState.Joined : RaceState.Completed;

    private float raceUpdateElapsedTime;
    private int MaxRaceUpdateTime;

    #endregion

    public int GetPlayersLastTarget(int index)
    {
        return LastOrder == 0 ? GameManager.Instance.PlayersLastTarget1[index] : GameManager.Instance.PlayersLastTarget2[index];
    }

    /// <summary>
    /// Assigning the array back through the GameManager property lets its setter run; isForce also
    /// refreshes the panel, which PlayersDataCreator avoids because a refresh recomputes AI
    /// targets.
    /// </summary>
    public void SetPlayersLastTarget(int index, int value, bool isForce = false)
    {
        Debug.Log($">>>TARGET SET: {index} : {value} : RaceOrder: {LastOrder}");
        var array = LastOrder == 0 ? GameManager.Instance.PlayersLastTarget1 : GameManager.Instance.PlayersLastTarget2;
        array[index] = value;
        if (LastOrder == 0)
        {
            GameManager.Instance.PlayersLastTarget1 = array;
        }
        else
        {
            GameManager.Instance.PlayersLastTarget2 = array;
        }

        if (isForce)
            UpdateRacePanel(value);
    }

    #region Unity

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        // Panel refresh interval in seconds, used by UpdateRaceButton.
        MaxRaceUpdateTime = 1;
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, CustomTargetReached);
        UpdateStartRacePanel();
    }

    private DG.Tweening.Tween SmallButtonTween;
    
    private void OnEnable()
    {
        SmallButtonAnimation();
    }
    
    private void OnDisable()
    {
        SmallButtonTween?.Kill();
    }

    private void Update()
    {
        InitializeRace();

        UpdateRaceButton();
    }

    #endregion


    #region Race Start, End and Progress

    /// <summary>
    /// Runs every frame; OrderIconSprites needs an entry for every possible rank, one more than the
    /// AI count.
    /// </summary>
    private void InitializeRace()
    {
        SmallOrder.sprite = OrderIconSprites[LastOrder];
    }

    private void StartRace(int target)
    {
        SetTarget(GetRaceLevel(LevelIndex), target);
    }

    private void SetTarget(RaceTypes raceType, int target)
    {
        // Setting RaceActive first makes the closing UpdateStartRacePanel call return without
        // starting another race; RaceEnded then clears the rank and resizes both AI arrays.
        RaceActive = true;

        // Reset race states
        RaceEnded();
        CurrentRaceIndex += 1;
        TargetCoin = target;
        StartDate = DateTime.Now;
        // The duration comes from the race type of the current level, e.g. a 24-hour race ends 24
        // hours after StartDate.
        EndDate = StartDate.AddHours(raceType.RaceTimeHour);
        UpdateStartRacePanel(target);
    }


    public void UpdateStartRacePanel(int target = -1)
    {
        CanStartNewRace(target);
    }
   
    /// <summary>
    /// TargetCoinFirst counts every reached target, race or not, and gates the first race;
    /// TargetCoin counts only targets reached during a running race.
    /// </summary>
    private void CustomTargetReached(object parameters)
    {
        TargetCoinFirst += 1;
        if (RaceActive && !IsRaceEnded())
        {
            TargetCoin += 1;
            UpdateRacePanel(TargetCoin);
        }
        UpdateStartRacePanel();
    }

    private void CanStartNewRace(int target = -1)
    {
        if (!GlobalVariables.FirebaseRemoteConfigData.RaceActive || RaceActive)
            return;

        // The first race needs TargetCoinFirst above the remote RaceFirstStartTarget, so with a
        // threshold of 5 it starts once the count reaches 6; later races wait for NextRaceDate.
        if (CurrentRaceIndex == 1 ? TargetCoinFirst <= GlobalVariables.FirebaseRemoteConfigData.RaceFirstStartTarget : DateTime.Now < NextRaceDate)
            return;

        // The default -1 becomes 0, so a race started from the periodic check begins with no
        // coins.
        StartRace(Math.Max(target, 0));
    }

    public void UpdateRacePanel(int target = -1)
    {
        if (!RaceActive)
            return;

        List<RaceCurrentData> players = GetPlayersData();
        int order = players[0].Order;
        if (order != LastOrder)
        {
            // Persisting the new rank also switches GetPlayersData to the other AI target array
            // from the next call.
            LastOrder = order;
            OnOrderChanged();
        }

        if (RacePanel != null && RacePanel.gameObject.activeInHierarchy)
            RacePanel.UpdatePlayers(players);

        // Time expiry or any racer at the limit ends the race; GiveRaceRewards clears RaceActive,
        // so the early return above stops later refreshes from paying again.
        if (IsRaceEnded() || players.Exists(p => p.CurrentTarget >= GetRaceLevel(LevelIndex).TargetCoinLimit))
            GiveRaceRewards();
    }
    

    public void UpdateRaceButton()
    {  
        SmallOrder.gameObject.SetActive(RaceActive);
        raceUpdateElapsedTime += Time.deltaTime;
        if (raceUpdateElapsedTime < MaxRaceUpdateTime)
            return;

        raceUpdateElapsedTime = 0;
        UpdateRacePanel();
        UpdateStartRacePanel();
    }
   

    public void RaceEnded()
    {
        LastOrder = 0;
        GameManager.Instance.PlayersLastTarget1 = new int[GetRaceLevel(LevelIndex).AiDatas.Count];
        GameManager.Instance.PlayersLastTarget2 = new int[GetRaceLevel(LevelIndex).AiDatas.Count];
    }

    private void GiveRaceRewards()
    {
        RaceActive = false;
        NextRaceDate = DateTime.Now.AddHours(GlobalVariables.FirebaseRemoteConfigData.RaceNextStartHourCount);
        List<RaceTypes.RewardData> rewards = GetRaceLevel(LevelIndex).RaceRewards;
        // Ranks beyond the reward list earn nothing; rank 0 takes the first reward.
        if (LastOrder < rewards.Count)
        {
            RaceTypes.RewardData reward = rewards[LastOrder];
            // Any type other than COIN or ENERGY is paid as skip coupons.
            if (reward.RaceRewardType == RaceTypes.RaceRewardTypes.COIN)
                MoneyManager.Instance.ChangeMoneyAmount(reward.Count);
            else if (reward.RaceRewardType == RaceTypes.RaceRewardTypes.ENERGY)
                EnergyController.Instance.ChangeCurrentEnergyAmount(reward.Count, false);
            else
                SkipItController.Instance.ChangeSkipItCouponCount(reward.Count);
        }

        // Advances to the next level but stays on the last one: with 3 levels, index 2 remains 2.
        LevelIndex = Math.Min(LevelIndex + 1, RaceLevels.Count - 1);
        if (RacePanel != null)
        {
            RacePanel.gameObject.SetActive(true);
            RacePanel.OpenRaceEndedPanel();
        }
    }

    #endregion

    #region Race Values

    public void OnOrderChanged(bool OnlyIconChage =false)
    {
        // Unless only the icon changes, the icon is punched by 0.2 of its scale over half a
        // second.
        SmallOrder.sprite = OrderIconSprites[LastOrder];
        if (!OnlyIconChage)
            SmallOrder.transform.DOPunchScale(Vector3.one * 0.2f, 0.5f);
    }
    public void SmallButtonAnimation()
    {
        // Killing the old tween first keeps repeated calls from stacking endless scale loops.
        SmallButtonTween?.Kill();
        SmallButtonTween = SmallOrder.transform.DOScale(Vector3.one * 1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
    }

    #region Elapsed Time
    
    public string CalculateTime()
    {
        TimeSpan diff = EndDate - DateTime.Now;
        // Remaining time is clamped at zero and shown as days:hours:minutes:seconds, e.g. 1 day 2
        // h 3 m 4 s gives 01:02:03:04.
        return FormattedTime(diff < TimeSpan.Zero ? TimeSpan.Zero : diff);
    }

    public bool IsRaceEnded()
    {
       return DateTime.Now >= EndDate;
    }
    
    private string FormattedTime(TimeSpan diff)
    {
       return $"{((int)diff.TotalDays).ToString().PadLeft(2, '0')}:{diff.Hours.ToString().PadLeft(2, '0')}:{diff.Minutes.ToString().PadLeft(2, '0')}:{diff.Seconds.ToString().PadLeft(2, '0')}";
    }
    
    #endregion

    public RaceTypes GetRaceLevel(int index)
    {
        // Throws for an index outside RaceLevels; GiveRaceRewards clamps LevelIndex to keep it
        // valid.
        return RaceLevels[index];
    }
    
    public List<RaceCurrentData> GetPlayersData()
    {
        return new PlayersDataCreator(GetRaceLevel(LevelIndex), StartDate, TargetCoin, TargetCoinFirst).GetPlayersData();
    }
    
    #endregion
}

public enum RaceState
{
    Joined,
    Completed
}
