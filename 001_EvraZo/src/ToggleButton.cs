/// <summary>
/// Toggle built on ToggleButtonBase that overrides its on and off selection callbacks.
/// </summary>
public class ToggleButton : ToggleButtonBase
{
    public void OnEnable() { }

    protected override void OnOffSelected() { }
    protected override void OnOnSelected() { }
    private bool GetInitialValue() { return default; }
    private void SetValue(bool value) { }
}
