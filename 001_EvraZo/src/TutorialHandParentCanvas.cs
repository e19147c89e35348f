using TMPro;
using UnityEngine;

public class TutorialHandParentCanvas : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI timeText;

    public void SetTime(string value)
    {
        timeText.text = value;
    }
}
