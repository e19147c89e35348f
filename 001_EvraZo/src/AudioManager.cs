/*
 * Plays background music and one-shot sound effects in response to game events, gated by sound and
 * music settings read from saved game data. Awake publishes the static Instance and copies the two
 * settings flags, loading the game data first if nothing has set it yet. Start then starts the
 * music. While the component is enabled, six GameEventManager event types are routed to handlers
 * that each forward a fixed SoundTypes value to PlaySound. PlaySound maps that value to its clip
 * and plays it on the sound source, kept apart from the music source.
 */
using EvraZo.SaveLoadManager;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Each value selects one clip in PlaySound's switch; the byte values start at 0 and count up
    /// in declaration order.
    /// </summary>
    public enum SoundTypes : byte
    {
        MERGE = 0,
        DEAL,
        SHUFFLE,
        TRANSFER_COMPLETE,
        OPEN_SLOT,
        TARGET_REACHED,
        COLLECT_MONEY,
        CLICK
    }

    /// <summary>
    /// Assigned in Awake, so a later AudioManager waking replaces the reference.
    /// </summary>
    public static AudioManager Instance;

    /// <summary>
    /// Overwritten in Awake from the saved settings, so the Inspector value only lasts until then;
    /// when false, PlaySound and PlayMusic both do nothing.
    /// </summary>
    public bool IsAudioActive = true;
    /// <summary>
    /// Music needs both this flag and IsAudioActive to be true.
    /// </summary>
    public bool IsMusicActive = true;

    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioSource soundSource;
    [Header("Musics")]
    [SerializeField] private AudioClip BackgroundMusic;
    [Header("Soundss")]
    [SerializeField] private AudioClip MergeClip;
    [SerializeField] private AudioClip DealClip;
    [SerializeField] private AudioClip ShuffleClip;
    [SerializeField] private AudioClip TransferCompleteClip;
    [SerializeField] private AudioClip OpenSlotClip;
    [SerializeField] private AudioClip TargetReachedClip;
    [SerializeField] private AudioClip CollectMoneyClip;
    [SerializeField] private AudioClip ClickClip;

    private void Awake()
    {
        Instance = this;
        // ??= loads only when no other component has set GameData yet, and a null load result
        // falls back to a new GameData; this must happen before the two settings reads below.
        GlobalVariables.GameData ??= new DataManagerFacade().Load<GameData>() ?? new GameData();
        IsAudioActive = GlobalVariables.GameData.Settings.Sounds;
        IsMusicActive = GlobalVariables.GameData.Settings.Musics;
    }

    void Start()
    {
        // Start runs after every Awake in the scene, so both flags already hold the saved settings
        // here.
        PlayMusic();
    }

    private void OnEnable()
    {
        // OnEnable runs right after this object's Awake, so GameEventManager.Instance must already
        // be assigned by then.
        GameEventManager.Instance.Subscribe(EventTypes.MERGE, Merge);
        GameEventManager.Instance.Subscribe(EventTypes.DEAL, Deal);
        GameEventManager.Instance.Subscribe(EventTypes.SHUFFLE_COMPLETE, Shuffle);
        GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_COMPLETE, TransferComplete);
        GameEventManager.Instance.Subscribe(EventTypes.SLOT_OPENED, OpenSlot);
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, TargetReached);
    }

    private void OnDisable()
    {
        // Removes exactly the handlers added in OnEnable, so a disabled manager no longer plays
        // sounds on these events.
        GameEventManager.Instance.UnSubscribe(EventTypes.MERGE, Merge);
        GameEventManager.Instance.UnSubscribe(EventTypes.DEAL, Deal);
        GameEventManager.Instance.UnSubscribe(EventTypes.SHUFFLE_COMPLETE, Shuffle);
        GameEventManager.Instance.UnSubscribe(EventTypes.TRANSFER_COMPLETE, TransferComplete);
        GameEventManager.Instance.UnSubscribe(EventTypes.SLOT_OPENED, OpenSlot);
        GameEventManager.Instance.UnSubscribe(EventTypes.TARGET_REACHED, TargetReached);
    }

    #region //EVENT HANDLERS
    /// <summary>
    /// Handlers ignore the event payload; each only picks the sound to play.
    /// </summary>
    private void Merge(object parameters)
    {
        PlaySound(SoundTypes.MERGE);
    }

    private void Deal(object parameters)
    {
        PlaySound(SoundTypes.DEAL);
    }

    private void Shuffle(object parameters)
    {
        PlaySound(SoundTypes.SHUFFLE);
    }

    private void TransferComplete(object parameters)
    {
        PlaySound(SoundTypes.TRANSFER_COMPLETE);
    }

    private void OpenSlot(object parameters)
    {
        PlaySound(SoundTypes.OPEN_SLOT);
    }

    private void TargetReached(object parameters)
    {
        PlaySound(SoundTypes.TARGET_REACHED);
    }

    private void CollectMoney(object parameters)
    {
        PlaySound(SoundTypes.COLLECT_MONEY);
    }

    private void Click(object parameters)
    {
        PlaySound(SoundTypes.CLICK);
    }
    #endregion //-EVENT HANDLERS

    #region //PUBLIC METHODS
    /// <summary>
    /// Each call reassigns the clip and restarts playback from the beginning; with either flag off
    /// it leaves the current music as it is.
    /// </summary>
    public void PlayMusic()
    {
        if (IsAudioActive && IsMusicActive)
        {
            musicSource.clip = BackgroundMusic;
            musicSource.Play();
        }
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    /// <summary>
    /// Plays the deal clip at the default volume of 0.3.
    /// </summary>
    public void PlaySoundSpawn()
    {
        PlaySound(SoundTypes.DEAL);
    }

    /// <summary>
    /// volume is the PlayOneShot volume scale; a value not listed in the switch plays nothing.
    /// </summary>
    public void PlaySound(SoundTypes soundType, float volume = 0.3f)
    {
        if (IsAudioActive)
        {
            switch (soundType)
            {
                case SoundTypes.MERGE:
                    soundSource.PlayOneShot(MergeClip, volume);
                    break;
                case SoundTypes.DEAL:
                    soundSource.PlayOneShot(DealClip, volume);
                    break;
                case SoundTypes.SHUFFLE:
                    soundSource.PlayOneShot(ShuffleClip, volume);
                    break;
                case SoundTypes.TRANSFER_COMPLETE:
                    soundSource.PlayOneShot(TransferCompleteClip, volume);
                    break;
                case SoundTypes.OPEN_SLOT:
                    soundSource.PlayOneShot(OpenSlotClip, volume);
                    break;
                case SoundTypes.TARGET_REACHED:
                    soundSource.PlayOneShot(TargetReachedClip, volume);
                    break;
                case SoundTypes.COLLECT_MONEY:
                    soundSource.PlayOneShot(CollectMoneyClip, volume);
                    break;
                case SoundTypes.CLICK:
                    soundSource.PlayOneShot(ClickClip, volume);
                    break;
            }
        }
    }

    #endregion //-PUBLIC METHODS
}
