using UnityEngine;

public class QualitySettingsIos : MonoBehaviour
{
    private void Awake()
    {
        if (QualitySettingsIos.Instance == null)
        {
            QualitySettingsIos.Instance = this;
        }
    }

    private void Start()
    {
    }

    public void QualitySettingsOnEnable()
    {
    }

    private void Update()
    {
    }

    public static QualitySettingsIos Instance;

    private bool _isSetted;
}
