/*
 * The info popup of the stage screens: tells the player that an ad cannot be played (offline).
 */
using UnityEngine;

public class InfoPanelController : MonoBehaviour
{
    private static InfoPanelController instance;
    public static InfoPanelController Instance { get { return instance; } }

    [SerializeField] private GameObject adsCanNotPlayedPanel;

    private void Awake()
    {
        instance = this;
    }

    public void CreateAdsCanNotPlayedPanel()
    {
        adsCanNotPlayedPanel.SetActive(true);
    }
}
