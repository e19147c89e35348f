/*
 * Serializable game settings: how coins move, which spawn decorator is used, and how long a coin
 * transition takes.
 */
using UnityEngine;

[System.Serializable]
public class GameSettingsData : BaseData
{
    [SerializeField] public CoinMovementType CoinMovementType;
    [SerializeField] public SpawnDecoratorType SpawnDecoratorType;
    [SerializeField] public float CoinTransitionDuration;

    public GameSettingsData() { }
}
