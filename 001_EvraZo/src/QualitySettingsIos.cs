/*
 * Registers a static singleton whose QualitySettingsOnEnable, called from
 * QualitySettingsGeneral.SetRenderScale, sets the main camera's focal length to 40 on desktop
 * sessions.
 */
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
        if (ElreNix.Utils.SessionCache.isDesktop)
        {
            // Throws if no enabled camera is tagged MainCamera, because Camera.main is then null.
            Camera.main.focalLength = 40;
        }
    }

    private void Update()
    {
    }

    public static QualitySettingsIos Instance;

    private bool _isSetted;
}
