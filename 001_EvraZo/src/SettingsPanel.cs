using DG.Tweening;
using Firebase;
using Firebase.RemoteConfig;
using Lofelt.NiceVibrations;
using LionAnalytics;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour {
    private static SettingsPanel instance;

    public static SettingsPanel Instance {
        get {
            return null;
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

    public UnityAction<bool> ActivateRestoreButtonAction;
    public TMP_InputField PasswordField;

    private Tween popUpOpenTween = null;

    private float timeLimit = 3f;
    private int clickCount = 0;
    private float timer = 0f;

    private void Awake() {
    }

    private void Start() {
    }

    private void OnEnable() {
    }

    private void Update() {
    }

    public void OnClickCloseButton() {
    }

    public void OnClickMusicButton() {
    }

    public void OnClickSoundButton() {
    }

    public void OnClickVibrationButton() {
    }

    public void OnClickRestartButton() {
    }

    public void OnClickRestoreButton() {
    }

    public void OnClickVersionFirebaseButton() {
    }

    public void OnClickFirebaseIDCopyButton() {
    }

    public void OnClickOpenDebugConsole() {
    }

    private void OnActiveRestoreButton(bool value) {
    }

    private void ChangeMusicSprite(Sprite value) {
    }

    private void ChangeSoundSprite(Sprite value) {
    }

    private void ChangeVibrationSprite(Sprite value) {
    }

    private void ChangeRestartSprite(Sprite value) {
    }

    private void ChangeRestoreSprite(Sprite value) {
    }

    public void OpenUrl(string url) {
    }
}
