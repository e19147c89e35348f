/// <summary>
/// Level-number input field that overrides the string OnValueChanged callback from InputFieldBase.
/// </summary>
public class InputFieldLevelNumber : InputFieldBase
{
    public override void OnValueChanged(string value) {
        LevelManager.Instance.LoadLevelManually(value.ConvertToInt());
        LevelManager.Instance.ResetTheScene();
    }
}
