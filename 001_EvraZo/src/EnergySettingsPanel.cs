/*
 * Energy system tuning panel with four SliderBinder references, float change handlers and a reset
 * handler; OnEnable shows EnergyController's values, the handlers change them, and reset puts back
 * the remote config's energy setup.
 */
using UnityEngine;

public class EnergySettingsPanel : MonoBehaviour
{
    public SliderBinder MaxEnergyAmount;
    public SliderBinder RenewableEnergyAmount;
    public SliderBinder RemainingMaxTimeToGiveEnergy;
    public SliderBinder EnergySystemType;

    private void OnEnable()
    {
        MaxEnergyAmount.SetValue(EnergyController.Instance.GetMaxEnergyAmount());
        RenewableEnergyAmount.SetValue(EnergyController.Instance.GetRenewableEnergyAmountWithTimer());
        RemainingMaxTimeToGiveEnergy.SetValue(EnergyController.Instance.GetMaxRemainingTimeToGiveEnergy());
        EnergySystemType.SetValue((float)EnergyController.Instance.GetEnergySystemType());
    }
    public void OnMaxEnergyAmountChange(float value)
    {
        EnergyController.Instance.SetMaxEnergyAmount((int)value);
        RenewableEnergyAmount.SetValue(EnergyController.Instance.GetRenewableEnergyAmountWithTimer());
    }
    public void OnRemainingTimeToGiveEnergyChange(float value)
    {
        EnergyController.Instance.SetMaxRemainingTimeToGiveEnergy((int)value);
        EnergyController.Instance.ResetCounterAction();
    }
    public void EnergySystemTypeChange(float value)
    {
        EnergyController.Instance.SetEnergySystemType((global::EnergySystemType)(int)value);
    }
    public void OnResetButtonClicked()
    {
        EnergySetup setup = GlobalVariables.FirebaseRemoteConfigData.EnergySetup;
        EnergyController.Instance.SetEnergySystemType((global::EnergySystemType)setup.EnergyType);
        EnergyController.Instance.SetMaxEnergyAmount(setup.EnergyInitialMaxAmount);
        EnergyController.Instance.SetMaxRemainingTimeToGiveEnergy(setup.EnergyRefillPeriod);
        EnergyController.Instance.ResetCounterAction();
        OnEnable();
    }
}
