/*
 * Next button handler: when IsNotInternetConnection returns true, it advances through GameManager
 * and stops; otherwise it opens the ads-cannot-be-played info panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageCompleteController : MonoBehaviour
{
    public void OnLevelCompleteNextButtonClicked()
    {
        if (ETAManager.Instance.IsNotInternetConnection())
        {
            GameManager.Instance.NextButtonPressed();
            return;
        }

        InfoPanelController.Instance.CreateAdsCanNotPlayedPanel();
    }
}
