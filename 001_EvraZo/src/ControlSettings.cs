/*
 * Coin movement and spawning tuning panel with six SliderBinder references, a private cached field
 * per setting, a float handler per slider and a reset handler.
 */
using UnityEngine;

public class ControlSettings : MonoBehaviour
{
    /// <summary>
    /// Space adds a ten-pixel gap above the first slider in the Inspector.
    /// </summary>
    [Space(10f)]
    public SliderBinder DefaultCoinMovementType;
    public SliderBinder CoinTransitionDuration;
    public SliderBinder CoinTransitionHeight;
    public SliderBinder SpawnDecoratorType;
    public SliderBinder CoinTransitionSpeedType;
    public SliderBinder CoinTransitionDelayForSlowCoin;

    /// <summary>
    /// The type and delay caches are ints even though every handler receives a float from its
    /// slider.
    /// </summary>
    private int _coinMovementType;
    private float _coinTransitionDuration;
    private float _coinTransitionHeight;
    private int _spawnDecoratorType;
    private int _coinTransitionSpeedType;
    private int _coinTransitionDelayForSlowCoin;

    public void OnEnable()
    {
        DefaultCoinMovementType.SetValue(_coinMovementType);
        CoinTransitionDuration.SetValue(_coinTransitionDuration);
        CoinTransitionHeight.SetValue(GlobalVariables.CoinTransitionHeight);
        SpawnDecoratorType.SetValue(_spawnDecoratorType);
        CoinTransitionSpeedType.SetValue((int)GlobalVariables.CoinTransitionSpeed);
        CoinTransitionDelayForSlowCoin.SetValue(GlobalVariables.CoinTransitionDelay);
    }
    public void OnDefaultCoinMovementTypeChanged(float value)
    {
        _coinMovementType = (int)value;
    }
    public void OnCoinTransitionDurationChanged(float value)
    {
        _coinTransitionDuration = value;
    }
    public void OnCoinTransitionHeightChanged(float value)
    {
        _coinTransitionHeight = value;
        GlobalVariables.CoinTransitionHeight = value;
    }
    public void OnDefaultSpawnDecoratorTypeChanged(float value)
    {
        _spawnDecoratorType = (int)value;
    }
    public void OnDefaultCoinTransitionSpeedTypeChanged(float value)
    {
        _coinTransitionSpeedType = (int)value;
        GlobalVariables.CoinTransitionSpeed = (CoinTransitionSpeedType)_coinTransitionSpeedType;
    }
    public void OnDefaultCoinTransitionSlowSpeedMultiplierChanged(float value)
    {
        _coinTransitionDelayForSlowCoin = (int)value;
        GlobalVariables.CoinTransitionDelay = _coinTransitionDelayForSlowCoin;
    }
    public void OnResetButtonClicked()
    {
        DefaultCoinMovementType.SetValue((int)CoinMovementType.StartFromBack);
        CoinTransitionDuration.SetValue(1f);
        CoinTransitionHeight.SetValue(5f);
        SpawnDecoratorType.SetValue((int)global::SpawnDecoratorType.ScaleUpAndDown);
        CoinTransitionSpeedType.SetValue((int)global::CoinTransitionSpeedType.Normal);
        CoinTransitionDelayForSlowCoin.SetValue(0);
    }
}
