/*
 * Energy system tuning panel with four SliderBinder references, float change handlers and a reset
 * handler; Unity calls the private OnEnable whenever the component becomes enabled.
 */
using UnityEngine;

public class EnergySettingsPanel : MonoBehaviour
{
    public SliderBinder MaxEnergyAmount;
    public SliderBinder RenewableEnergyAmount;
    public SliderBinder RemainingMaxTimeToGiveEnergy;
    public SliderBinder EnergySystemType;

    private void OnEnable() { }
    public void OnMaxEnergyAmountChange(float value) { }
    public void OnRemainingTimeToGiveEnergyChange(float value) { }
    public void EnergySystemTypeChange(float value) { }
    public void OnResetButtonClicked() { }
}
