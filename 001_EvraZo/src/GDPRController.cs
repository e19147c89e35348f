/*
 * Shows the GDPR prompt at start, with its applies status taken from the remote GDPRActive flag.
 * When GetGDPR opens the prompt again, the button is hidden while the prompt is open and shown
 * again when it closes.
 */
using LionStudios.GDPR;
using UnityEngine;
using UnityEngine.UI;

public class GDPRController : MonoBehaviour
{
    public GameObject GDPRButton;
    private void Start()
    {
        BribeNor.Initialize(GlobalVariables.FirebaseRemoteConfigData.GDPRActive ? UserStatus.Applies : UserStatus.DoesNotApply);
        BribeNor.Show();
    }

    public void OnDestroy()
    {
        BribeNor.OnOpen -= BribeNor_OnOpen;
        BribeNor.OnClosed -= BribeNor_OnClosed;
    }

    public void GetGDPR()
    {
        // Removing the handlers before adding them keeps one subscription each, however often
        // GetGDPR is called.
        BribeNor.OnOpen -= BribeNor_OnOpen;
        BribeNor.OnClosed -= BribeNor_OnClosed;
        BribeNor.OnOpen += BribeNor_OnOpen;
        BribeNor.OnClosed += BribeNor_OnClosed;
        
        BribeNor.GetGDPR().ShowPrompt(2);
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
