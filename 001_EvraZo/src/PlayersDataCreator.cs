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
    
    public List<RaceCurrentData> GetPlayersData()
    {
        return null;
    }

    private bool IsOrderChanged(List<RaceCurrentData> players)
    {
        bool isOrderChanged = false;

        // Create a list to store the absolute percentages and original indices
        var indexedAbsPercentages = players.Select((data, index) => new
        {
            AbsPercentage = data.Data.Percentap,
            OriginalIndex = index,
            OriginalOrder = data.Data.Order
        }).ToList();

        // Sort the list based on the absolute percentages
        var sortedIndexedAbsPercentages = indexedAbsPercentages.OrderByDescending(x => x.AbsPercentage).ToList();

        for (int i = 0; i < sortedIndexedAbsPercentages.Count; i++)
            players[sortedIndexedAbsPercentages[i].OriginalIndex].Data.Order = sortedIndexedAbsPercentages[i].OriginalOrder;

        List<RaceCurrentData> sortedList = players.OrderBy(p => p.Data.Order).ToList();
        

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
            return 0;
        }
      
        return 0;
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
    /// <param name="leftTimeMinutes">elapsed minute</param>
    private int GetAiCurrentTarget(int playerIndex, int target, int totalMinutes, int leftTimeMinutes)
    {
        // player's last target int array
        int[] playersLastTarget = RaceManager.Instance.LastOrder == 0
            ? GameManager.Instance.PlayersLastTarget1
            : GameManager.Instance.PlayersLastTarget2;

       
        return 0;
    }

    private float GetAiSliderValue(int playerIndex, int target, int totalMinutes, int leftTimeMinutes)
    {
        
        return 0f;
    }
}
