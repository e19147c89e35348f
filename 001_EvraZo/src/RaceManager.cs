using System;
using System.Collections.Generic;
using DG.Tweening;
using EvraZo.GameStatesFactory;
using EvraZo.Scripts.Bases;
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour
{
    #region Static

    public static RaceManager Instance;

    #endregion

    #region Serialized

    [SerializeField] private RaceSettings RaceSettings;
    public List<RaceTypes> RaceLevels;
    public List<Sprite> OrderIconSprites;
    public Image SmallOrder;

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

    private float raceUpdateElapsedTime;
    private int MaxRaceUpdateTime;

    #endregion

    public int GetPlayersLastTarget(int index)
    {
        return LastOrder == 0 ? GameManager.Instance.PlayersLastTarget1[index] : GameManager.Instance.PlayersLastTarget2[index];
    }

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
        if (GameStateUtils<GameStateFactory.GameStates>.IsCurrentState(GameStateFactory.GameStates.Playing))
            EventManager.TriggerEvent(CustomEvents.REMOTE_CONFIG_INITIALIZED);

        RaceActive = true;

        // Reset race states
        RaceEnded();
        CurrentRaceIndex += 1;
        TargetCoin = target;
        UpdateStartRacePanel(target);
    }


    public void UpdateStartRacePanel(int target = -1)
    {
        CanStartNewRace(target);
    }
   
    private void CustomTargetReached(object parameters)
    {
       
    }

    private void CanStartNewRace(int target = -1)
    {
        
    }

    public void UpdateRacePanel(int target = -1)
    {
    }
    

    public void UpdateRaceButton()
    {  
    }
   

    public void RaceEnded()
    {
       
    }

    #endregion

    #region Race Values

    public void OnOrderChanged(bool OnlyIconChage =false)
    {
        
    }
    public void SmallButtonAnimation()
    {
    }

    #region Elapsed Time
    
    public string CalculateTime()
    {
        return "";
    }

    public bool IsRaceEnded()
    {
       return false;
    }
    
    private string FormattedTime(TimeSpan diff)
    {
       return $"{((int)diff.TotalDays).ToString().PadLeft(2, '0')}:{diff.Hours.ToString().PadLeft(2, '0')}:{diff.Minutes.ToString().PadLeft(2, '0')}:{diff.Seconds.ToString().PadLeft(2, '0')}";
    }
    
    #endregion

    public RaceTypes GetRaceLevel(int index)
    {
        return RaceLevels[index];
    }
    
    public List<RaceCurrentData> GetPlayersData()
    {
        return null;
    }
    
    #endregion
}
