/*
 * Next button handler: when the device is online, it advances through LevelManager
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
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LevelManager.Instance.NextLevel();
            return;
        }

        InfoPanelController.Instance.CreateAdsCanNotPlayedPanel();
    }
}
