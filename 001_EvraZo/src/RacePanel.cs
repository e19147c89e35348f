/*
 * The race panel: the start panel lists the players in their order with their progress and the
 * time left; the ended panel tells the player's place. Both read RaceManager.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RacePanel : MonoBehaviour
{
    public GameObject RaceStartPanel;
    public GameObject RaceEndedPanel;
    public TextMeshProUGUI TimeText;
    public TextMeshProUGUI EndedOrderText;
    public List<TextMeshProUGUI> PlayerTexts;
    public List<Image> PlayerSliders;

    public void OpenRaceStartPanel()
    {
        RaceEndedPanel.SetActive(false);
        RaceStartPanel.SetActive(true);
        UpdatePlayers(RaceManager.Instance.GetPlayersData());
    }

    public void OpenRaceEndedPanel()
    {
        RaceStartPanel.SetActive(false);
        RaceEndedPanel.SetActive(true);
        EndedOrderText.text = (RaceManager.Instance.LastOrder + 1).ToString();
    }

    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        GamePlayUIController.Instance.NoAdsButton.SetActive(true);
        GamePlayUIController.Instance.RaceButton.SetActive(true);
        GamePlayUIController.Instance.ChangeInteractableGamePlayCanvasGroup(true);
    }

    public void UpdatePlayers(List<RaceCurrentData> players)
    {
        for (int i = 0; i < players.Count && i < PlayerTexts.Count; i++)
        {
            RaceCurrentData player = players.Find(p => p.Order == i);
            PlayerTexts[i].text = (player.PlayerId == 0 ? "You" : "Player " + player.PlayerId) + " " + player.CurrentTarget;
            PlayerSliders[i].fillAmount = player.SliderValue;
        }
    }

    private void Update()
    {
        if (RaceStartPanel.activeSelf)
            TimeText.text = RaceManager.Instance.CalculateTime();
    }
}
