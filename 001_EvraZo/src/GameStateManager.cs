/*
 * A scene singleton that wraps its own GameStateAdapter. Awake stores the instance, and changing,
 * checking and reading the current game state each pass straight through to the adapter. Start
 * does nothing.
 */
using System;
using EvraZo.GameStatesFactory;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;


public class GameStateManager : MonoBehaviour
{
    public static GameStateManager Instance;

    private GameStateAdapter _gameStateAdapter = new GameStateAdapter();

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
    }

    public void ChangeState(GameStateFactory.GameStates newGameState)
    {
        _gameStateAdapter.ChangeGameState(newGameState);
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
