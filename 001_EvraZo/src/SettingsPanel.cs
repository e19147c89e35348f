/*
 * Runs the settings screen. The music, sound and vibration buttons each flip a flag on a shared
 * singleton, copy the new value into the global game data, save it at once and swap the button
 * sprite to match. OnEnable reloads the sprites from the singletons each time the panel is shown.
 * A hidden five-tap gesture on the version button shows the stored push token, and Update expires
 * unfinished tap runs. Other code switches the Restore button on or off by invoking
 * ActivateRestoreButtonAction.
 */
using DG.Tweening;
using EvraZo.SaveLoadManager;
using Firebase;
using Firebase.RemoteConfig;
using Lofelt.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it stays null until the panel has awoken; if several panels awake, the last
    /// one wins.
    /// </summary>
    private static SettingsPanel instance;

    public static SettingsPanel Instance {
        get {
            return instance;
        }
    }

    [SerializeField]
    private Transform SettingsPanelPanel;
    [SerializeField]
    private RestartController RestartController;
    [Space(10f), SerializeField]
    private Transform FirebaseIDContainer;
    [SerializeField]
    private TMP_Text FirebaseIDText;
    [SerializeField]
    private TMP_Text FirebaseFakeIdText;
    [SerializeField]
    private TMP_Text VersionNumberText;

    [SerializeField, Space(10f)]
    private Button MusicButton;
    [SerializeField]
    private Button SoundButton;
    [SerializeField]
    private Button VibrationButton;
    [SerializeField]
    private Button RestartButton;
    [SerializeField]
    private Button RestoreButton;

    [SerializeField, Space(10f)]
    private Sprite MusicEnableSprite;
    [SerializeField]
    private Sprite MusicDisableSprite;
    [SerializeField]
    private Sprite SoundEnableSprite;
    [SerializeField]
    private Sprite SoundDisableSprite;
    [SerializeField]
    private Sprite VibrationEnableSprite;
    [SerializeField]
    private Sprite VibrationDisableSprite;
    [SerializeField]
    private Sprite RestartEnableSprite;
    [SerializeField]
    private Sprite RestartDisableSprite;
    [SerializeField]
    private Sprite RestoreEnableSprite;
    [SerializeField]
    private Sprite RestoreDisableSprite;

    /// <summary>
    /// Invoking with true makes Restore interactable and shows its enabled sprite, and false does
    /// the opposite. The handler is added in Awake, so invoke it only after this panel has awoken.
    /// </summary>
    public UnityAction<bool> ActivateRestoreButtonAction;
    public TMP_InputField PasswordField;

    private Tween popUpOpenTween = null;

    /// <summary>
    /// Number of seconds allowed for the five version taps, counted from the first tap of a run.
    /// </summary>
    private float timeLimit = 3f;
    private int clickCount = 0;
    private float timer = 0f;

    private void Awake() {
        instance = this;
        ActivateRestoreButtonAction += OnActiveRestoreButton;
    }

    private void Start() {
        VersionNumberText.text = Application.version;
    }

    private void OnEnable() {
        ChangeMusicSprite(AudioManager.Instance.IsMusicActive ? MusicEnableSprite : MusicDisableSprite);
        ChangeSoundSprite(AudioManager.Instance.IsAudioActive ? SoundEnableSprite : SoundDisableSprite);
        ChangeVibrationSprite(VibrationController.Instance.IsVibrationActive ? VibrationEnableSprite : VibrationDisableSprite);
    }

    /// <summary>
    /// The timer runs only while a tap run is in progress. It is not reset on each tap, so it
    /// measures from the first tap. For example, taps at 0, 1 and 2 s and then nothing set the
    /// count back to 0 once the timer passes 3 s, and the next tap starts a new run.
    /// </summary>
    private void Update() {
        if (clickCount == 0) return;
        timer += Time.deltaTime;
        if (timer > timeLimit) {
            clickCount = 0;
            timer = 0f;
        }
    }

    public void OnClickCloseButton() {
        gameObject.SetActive(false);
    }

    public void OnClickMusicButton() {
        // The order is: flip the flag, mirror it into the settings, save, start or stop playback,
        // and then update the sprite, so the saved data and the icon both match the live state.
        AudioManager.Instance.IsMusicActive = !AudioManager.Instance.IsMusicActive;
        GlobalVariables.GameData.Settings.Musics = AudioManager.Instance.IsMusicActive;
        // Each toggle builds a new facade and saves the whole GameData object, not only the
        // changed setting.
        new DataManagerFacade().Save(GlobalVariables.GameData);
        if (AudioManager.Instance.IsMusicActive) AudioManager.Instance.PlayMusic(); else AudioManager.Instance.StopMusic();
        ChangeMusicSprite(AudioManager.Instance.IsMusicActive ? MusicEnableSprite : MusicDisableSprite);
    }

    public void OnClickSoundButton() {
        // Only the flag and the saved setting change here; nothing playing is stopped, unlike the
        // music toggle.
        AudioManager.Instance.IsAudioActive = !AudioManager.Instance.IsAudioActive;
        GlobalVariables.GameData.Settings.Sounds = AudioManager.Instance.IsAudioActive;
        new DataManagerFacade().Save(GlobalVariables.GameData);
        ChangeSoundSprite(AudioManager.Instance.IsAudioActive ? SoundEnableSprite : SoundDisableSprite);
    }

    public void OnClickVibrationButton() {
        VibrationController.Instance.IsVibrationActive = !VibrationController.Instance.IsVibrationActive;
        GlobalVariables.GameData.Settings.Vibration = VibrationController.Instance.IsVibrationActive;
        new DataManagerFacade().Save(GlobalVariables.GameData);
        ChangeVibrationSprite(VibrationController.Instance.IsVibrationActive ? VibrationEnableSprite : VibrationDisableSprite);
    }

    public void OnClickRestartButton() {
        RestartController.OnClickConfirmButton();
    }

    public void OnClickRestoreButton() {
        IAPManager.Instance.Restore();
    }

    /// <summary>
    /// The fifth tap within the window shows the token read from PlayerPrefs under "PushToken".
    /// Both counters are then reset, so another reveal needs five new taps.
    /// </summary>
    public void OnClickVersionFirebaseButton() {
        clickCount++;
        if (clickCount < 5) return;
        clickCount = 0;
        timer = 0f;
        FirebaseIDText.text = PlayerPrefs.GetString("PushToken");
        FirebaseIDContainer.gameObject.SetActive(true);
    }

    public void OnClickFirebaseIDCopyButton() {
        // Copies whatever the label shows at that moment, so this is only useful after the token
        // has been revealed.
        GUIUtility.systemCopyBuffer = FirebaseIDText.text;
    }

    /// <summary>
    /// Hides this panel first, then hands control to the first SettingsPanelController that
    /// FindObjectOfType returns.
    /// </summary>
    public void OnClickOpenDebugConsole() {
        gameObject.SetActive(false);
        FindObjectOfType<SettingsPanelController>().OnSettingsButtonClicked();
    }

    private void OnActiveRestoreButton(bool value) {
        RestoreButton.interactable = value;
        ChangeRestoreSprite(value ? RestoreEnableSprite : RestoreDisableSprite);
    }

    private void ChangeMusicSprite(Sprite value) {
        MusicButton.image.sprite = value;
    }

    private void ChangeSoundSprite(Sprite value) {
        SoundButton.image.sprite = value;
    }

    private void ChangeVibrationSprite(Sprite value) {
        VibrationButton.image.sprite = value;
    }

    private void ChangeRestartSprite(Sprite value) {
        RestartButton.image.sprite = value;
    }

    private void ChangeRestoreSprite(Sprite value) {
        RestoreButton.image.sprite = value;
    }

    /// <summary>
    /// Public so UI events can pass a URL straight to Application.OpenURL.
    /// </summary>
    public void OpenUrl(string url) {
        Application.OpenURL(url);
    }
}
