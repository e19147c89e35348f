using LionSdk.GDPR;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class GDPRController : MonoBehaviour
{
    public GameObject GDPRButton;
    private void Start()
    {
        
    }

    public void OnDestroy()
    {
        BribeNor.OnGDPROpened -= BribeNor_OnOpen;
        BribeNor.OnGDPRClosed -= BribeNor_OnClosed;
    }

    public void GetGDPR()
    {
        BribeNor.OnGDPROpened += BribeNor_OnOpen;
        BribeNor.OnGDPRClosed += BribeNor_OnClosed;
        
        BribeNor.SwitchPrivacyPage(TargetCountryManager.Instance.DefaultCountryCode);
    }
    
    private void BribeNor_OnOpen()
    {
        GDPRButton.SetActive(false);
    }
    
    private void BribeNor_OnClosed()
    {
        GDPRButton.SetActive(true);
    }
}
