/*
 * Runs a settings menu. Each sub-panel (camera, control, quality, energy) opens by hiding the main
 * panel and brings it back when closed. Opening and closing the main panel also moves the game
 * state between SETTINGS and PLAYING through a GameStateAdapter built in Start, so Start must run
 * before any button handler.
 */
using EvraZo.GameStatesFactory;
using EvraZo.SaveLoadManager;
using UnityEngine;
using UnityEngine.SceneManagement;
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
	public void Start()
	{
		GameStateAdapter = new GameStateAdapter();
		// All panels start hidden, so the menu stays closed until the settings button is pressed.
		DisableAllPanels();
	}
	public void OnSettingsButtonClicked()
	{
		// Clearing every panel first means a sub-panel left open cannot stay visible under the
		// main panel.
		DisableAllPanels();
		SettingsPanel.SetActive(true);
		GameStateAdapter.ChangeGameState(GameStateFactory.GameStates.SETTINGS);
	}
	public void OnSettingsButtonClosed()
	{
		DisableAllPanels();
		GameStateAdapter.ChangeGameState(GameStateFactory.GameStates.PLAYING);
		// When ReloadTheScene is set, closing the menu reloads the active scene by its build
		// index.
		if (ReloadTheScene) SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void OnRestoreButtonClicked() { IAPManager.Instance.Restore(); }
	public void OnCameraSettingsButtonClicked()
	{
		SettingsPanel.SetActive(false);
		CameraSettingsPanel.SetActive(true);
	}
	public void OnCameraSettingsPanelClosed()
	{
		CameraSettingsPanel.SetActive(false);
		SettingsPanel.SetActive(true);
	}
	public void OnCameraSettingsResetButtonClicked()
	{
		CameraSettings.ResetCameraSettings();
	}
	public void OnControlSettingsButtonClicked()
	{
		SettingsPanel.SetActive(false);
		ControlSettingsPanel.SetActive(true);
	}
	public void OnControllSettingsPanelClosed()
	{
		ControlSettingsPanel.SetActive(false);
		SettingsPanel.SetActive(true);
	}
	public void OnQualitySettingsPanelClosed()
	{
		QualitySettingsPanel.SetActive(false);
		SettingsPanel.SetActive(true);
	}
	public void OnLevelSettingsPanelClosed()
	{
		// Unlike the other close handlers, this one shows the main panel but hides no panel
		// itself.
		SettingsPanel.SetActive(true);
	}
	public void OnEnergySettingsClosed()
	{
		EnergySettingsPanel.SetActive(false);
		SettingsPanel.SetActive(true);
	}
	public void OnResetGameButtonClicked()
	{
		// The global data is replaced with a new GameData and saved, then the scene is reloaded,
		// so the game starts again from the fresh data.
		GlobalVariables.GameData = new GameData();
		new DataManagerFacade().Save(GlobalVariables.GameData);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	public void OnQualitySettingsButtonClicked()
	{
		SettingsPanel.SetActive(false);
		QualitySettingsPanel.SetActive(true);
	}
	public void OnEnergySettingsButtonClicked()
	{
		SettingsPanel.SetActive(false);
		EnergySettingsPanel.SetActive(true);
	}
	/// <summary>
	/// GamePlayCanvas is left as it is; only the five menu panels are hidden.
	/// </summary>
	public void DisableAllPanels()
	{
		SettingsPanel.SetActive(false);
		CameraSettingsPanel.SetActive(false);
		ControlSettingsPanel.SetActive(false);
		QualitySettingsPanel.SetActive(false);
		EnergySettingsPanel.SetActive(false);
	}
}
