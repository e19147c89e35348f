using UnityEngine;
public class SettingsPanelController : MonoBehaviour
{
	public GameObject GamePlayCanvas;
	public GameObject SettingsPanel;
	public GameObject CameraSettingsPanel;
	public GameObject ControlSettingsPanel;
	public GameObject QualitySettingsPanel;
	public GameObject EnergySettingsPanel;
	public CameraSettings CameraSettings;
	public bool ReloadTheScene;
	private GameStateAdapter GameStateAdapter;
	public void Start() { }
	public void OnSettingsButtonClicked() { }
	public void OnSettingsButtonClosed() { }
	public void OnRestoreButtonClicked() { }
	public void OnCameraSettingsButtonClicked() { }
	public void OnCameraSettingsPanelClosed() { }
	public void OnCameraSettingsResetButtonClicked() { }
	public void OnControlSettingsButtonClicked() { }
	public void OnControllSettingsPanelClosed() { }
	public void OnQualitySettingsPanelClosed() { }
	public void OnLevelSettingsPanelClosed() { }
	public void OnEnergySettingsClosed() { }
	public void OnResetGameButtonClicked() { }
	public void OnQualitySettingsButtonClicked() { }
	public void OnEnergySettingsButtonClicked() { }
	public void DisableAllPanels() { }
}
