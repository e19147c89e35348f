/// <summary>
/// Toggle built on ToggleButtonBase that overrides its on and off selection callbacks.
/// </summary>
public class ToggleButton : ToggleButtonBase
{
    public void OnEnable() { SetState(GetInitialValue()); }

    protected override void OnOffSelected() { SetValue(false); }
    protected override void OnOnSelected() { SetValue(true); }
    private bool GetInitialValue() { return AudioManager.Instance.IsAudioActive; }
    private void SetValue(bool value)
    {
        AudioManager.Instance.IsAudioActive = value;
        GlobalVariables.GameData.Settings.Sounds = value;
        new EvraZo.SaveLoadManager.DataManagerFacade().Save(GlobalVariables.GameData);
    }
}
