/*
 * Builds the race standings: entry 0 is the local player, scored by the race target coin count,
 * and entries 1..n are AI racers from AiDatas. Below 80% of the coin limit, AI scores follow their
 * curves over elapsed race time; otherwise AIs hold their stored scores. Each entry's Order is
 * then rewritten to its rank by progress, 0 being the leader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Random = System.Random;

public class PlayersDataCreator
{
    private RaceTypes CurrentRace;
    private DateTime StartDate;
    private int TargetCoin;
    private int TargetCoinFirst;

    public PlayersDataCreator(RaceTypes currentRace, DateTime startDate, int targetCoin, int targetCoinFirst)
    {
        CurrentRace = currentRace;
        StartDate = startDate;
        TargetCoin = targetCoin;
        TargetCoinFirst = targetCoinFirst;
    }
    
    public List<RaceCurrentData> GetPlayersData()
    {
        // The player's Order is set later by the ranking step; SliderValue is progress capped at
        // 1, e.g. 40 coins of a 100 limit gives 0.4.
        List<RaceCurrentData> players = new List<RaceCurrentData>
        {
            new RaceCurrentData { PlayerId = 0, CurrentTarget = TargetCoin, SliderValue = Math.Min(1f, TargetCoin / (float)CurrentRace.TargetCoinLimit) }
        };
        bool isInPercent80 = TargetCoin < CurrentRace.TargetCoinLimit * 0.8f;
        for (int i = 0; i < CurrentRace.AiDatas.Count; i++)
        {
            int target = GetAiTarget(i, isInPercent80);
            players.Add(new RaceCurrentData { PlayerId = i + 1, CurrentTarget = target, SliderValue = Math.Min(1f, target / (float)CurrentRace.TargetCoinLimit), Order = i + 1 });
        }

        // Called for its side effect of writing each Order as a rank, which RaceManager reads from
        // players[0].
        IsOrderChanged(players);
        return players;
    }

    /// <summary>
    /// OrderByDescending is stable, so ties keep list order and the player at index 0 outranks an
    /// AI with equal progress.
    /// </summary>
    private bool IsOrderChanged(List<RaceCurrentData> players)
    {
        bool isOrderChanged = false;

        // Create a list to store the absolute percentages and original indices
        var indexedAbsPercentages = players.Select((data, index) => new
        {
            AbsPercentage = data.SliderValue,
            OriginalIndex = index,
            OriginalOrder = data.Order
        }).ToList();

        // Sort the list based on the absolute percentages
        var sortedIndexedAbsPercentages = indexedAbsPercentages.OrderByDescending(x => x.AbsPercentage).ToList();

        // Progress values 0.4, 0.7, 0.2 yield orders 1, 0, 2.
        for (int i = 0; i < sortedIndexedAbsPercentages.Count; i++)
            players[sortedIndexedAbsPercentages[i].OriginalIndex].Order = i;

        List<RaceCurrentData> sortedList = players.OrderBy(p => p.Order).ToList();
        

        for (int index = 0; index < players.Count; index++)
        {
            if (sortedList[index] != players[index])
            {
                isOrderChanged = true;
                break;
            }
        }

        return isOrderChanged;
    }

    private int GetAiTarget(int playerIndex, bool isInPercent80 )
    {
        // AI is not running
        if (isInPercent80 == false)
        {
            return GetAiOwnTarget(playerIndex);
        }

        int totalMinutes = CurrentRace.RaceTimeHour * 60;
        // Capped at the race length, so after the end the curve is sampled at 1; in a 24-hour race
        // (1440 minutes), 360 minutes in samples 0.25.
        int elapsedMinutes = (int)Math.Min(totalMinutes, (DateTime.Now - StartDate).TotalMinutes);
        return GetAiCurrentTarget(playerIndex, CurrentRace.TargetCoinLimit, totalMinutes, elapsedMinutes);
    }

    /// <summary>
    /// Calculate players own target if AI is not running
    /// </summary>
    private int GetAiOwnTarget(int playerIndex)
    {
        // player's last target int array
        int[] playersLastTarget = RaceManager.Instance.LastOrder == 0
            ? GameManager.Instance.PlayersLastTarget1
            : GameManager.Instance.PlayersLastTarget2;

        // there is target before, send it
        if (playersLastTarget[playerIndex] > 0)
        {
            return playersLastTarget[playerIndex];
        }

        return 0;
    }

    /// <summary>
    /// AI target.
    /// </summary>
    /// <param name="playerIndex">player index</param>
    /// <param name="target">total success count</param>
    /// <param name="totalMinutes">total minute count</param>
    /// <param name="minutesElapsed">elapsed minute</param>
    private int GetAiCurrentTarget(int playerIndex, int target, int totalMinutes, int minutesElapsed)
    {
        // player's last target int array
        int[] playersLastTarget = RaceManager.Instance.LastOrder == 0
            ? GameManager.Instance.PlayersLastTarget1
            : GameManager.Instance.PlayersLastTarget2;

        // Limit 100, TargetDiff 20 and curve 0.5 give round(0.5 * 120) = 60; curve 0.9 gives 108,
        // capped to 100.
        int currentTarget = Math.Min(target, (int)Math.Round(GetAiSliderValue(playerIndex, target, totalMinutes, minutesElapsed) * (target + CurrentRace.AiDatas[playerIndex].TargetDiff)));
        // Only higher scores are stored, and no force flag is passed, so RaceManager does not
        // refresh the panel and re-enter this calculation.
        if (currentTarget > playersLastTarget[playerIndex])
            RaceManager.Instance.SetPlayersLastTarget(playerIndex, currentTarget);
        // Keeps an AI's score from going down when its curve dips.
        return Math.Max(currentTarget, playersLastTarget[playerIndex]);
    }

    private float GetAiSliderValue(int playerIndex, int target, int totalMinutes, int minutesElapsed)
    {
        return CurrentRace.AiDatas[playerIndex].Curve.Evaluate(minutesElapsed / (float)totalMinutes);
    }
}
