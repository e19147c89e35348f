/*
 * Retry button handler: when IsNotInternetConnection returns true, it retries through GameManager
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
        if (ETAManager.Instance.IsNotInternetConnection())
        {
            GameManager.Instance.RetryButtonPressed();
            return;
        }

        InfoPanelController.Instance.CreateAdsCanNotPlayedPanel();
    }
}
