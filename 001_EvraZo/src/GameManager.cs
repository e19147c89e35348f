/*
 * The game-wide manager: keeps the race opponents' last targets (two sets, picked by the race
 * ranking), saved in PlayerPrefs so that they survive a restart.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    public static GameManager Instance { get { return instance; } }

    [SerializeField] private int racePlayersCount = 4;

    public int[] PlayersLastTarget1
    {
        get => GetTargets("PlayersLastTarget1");
        set => PlayerPrefs.SetString("PlayersLastTarget1", string.Join(",", value));
    }

    public int[] PlayersLastTarget2
    {
        get => GetTargets("PlayersLastTarget2");
        set => PlayerPrefs.SetString("PlayersLastTarget2", string.Join(",", value));
    }

    private void Awake()
    {
        instance = this;
    }

    private int[] GetTargets(string key)
    {
        string saved = PlayerPrefs.GetString(key, "");
        return saved == "" ? new int[racePlayersCount] : Array.ConvertAll(saved.Split(','), int.Parse);
    }
}
