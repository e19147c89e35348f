using UnityEngine;
using UnityEngine.SceneManagement;

public class QualitySettingsAndroid : MonoBehaviour
{
    public static QualitySettingsAndroid Instance;
    private bool _isSetted;

    private void Awake()
    {
        Instance = this;
        ApplicationChrome.Initialize();
    }

    private void Start()
    {
        ApplicationChrome.statusBarState = ApplicationChrome.States.TranslucentOverContent;
        ApplicationChrome.navigationBarState = ApplicationChrome.States.Hidden;
    }

    /// <summary>
    /// Should be invoked whenever scene starts to get out of detected window
    /// if this method is invoked too early, it won't detect mobile window and will set to invalid resolution
    /// if invoked too late, it will set res after scene started which will cause the main menu ui to look buggy
    /// </summary>
    public void QualitySettingOnEnable()
    {
        if (ElreNix.Utils.SessionCache.isDesktop)
        {
            Camera.main.focalLength = 40;
        }
    }

    public void Update()
    {
    }
}
