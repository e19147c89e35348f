using System;
using RalraRo.Core.Settings;
using EvraZo.GameStatesFactory;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


public class GameStateManager : MonoBehaviour
{
    public static GameStateManager Instance;

    private GameStateAdapter _gameStateAdapter;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
    }

    public void ChangeState(GameStateFactory.GameStates newGameState)
    {
        _gameStateAdapter.ChangeState(newGameState);
    }

    public bool CheckGameState(GameStateFactory.GameStates checkedGameState)
    {
        return _gameStateAdapter.CheckGameState(checkedGameState);
    }

    public GameStateFactory.GameStates GetCurrentGameState()
    {
        return _gameStateAdapter.GetCurrentGameState();
    }
}
