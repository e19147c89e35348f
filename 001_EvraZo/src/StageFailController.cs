/*
 * Retry button handler: when the device is online, it retries through LevelManager
 * and stops; otherwise it opens the ads-cannot-be-played info panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageFailController : MonoBehaviour
{
    public void OnLevelFailRetryButtonClicked()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LevelManager.Instance.RetryLevel();
            return;
        }

        InfoPanelController.Instance.CreateAdsCanNotPlayedPanel();
    }
}
