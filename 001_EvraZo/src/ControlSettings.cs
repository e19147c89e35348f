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

    public void OnEnable() { }
    public void OnDefaultCoinMovementTypeChanged(float value) { }
    public void OnCoinTransitionDurationChanged(float value) { }
    public void OnCoinTransitionHeightChanged(float value) { }
    public void OnDefaultSpawnDecoratorTypeChanged(float value) { }
    public void OnDefaultCoinTransitionSpeedTypeChanged(float value) { }
    public void OnDefaultCoinTransitionSlowSpeedMultiplierChanged(float value) { }
    public void OnResetButtonClicked() { }
}
