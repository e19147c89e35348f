/*
 * An on/off switch of a setting: its button flips the state, shows the on or the off look and calls
 * the subclass's OnOnSelected or OnOffSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ToggleButtonBase : MonoBehaviour
{
    public Button Button;
    public GameObject OnState;
    public GameObject OffState;

    protected bool isOn;

    private void Awake()
    {
        Button.onClick.AddListener(OnClick);
    }

    protected void SetState(bool value)
    {
        isOn = value;
        OnState.SetActive(value);
        OffState.SetActive(!value);
    }

    private void OnClick()
    {
        SetState(!isOn);
        if (isOn) OnOnSelected(); else OnOffSelected();
    }

    protected abstract void OnOffSelected();
    protected abstract void OnOnSelected();
}
