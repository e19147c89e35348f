using Facebook.Unity;
using UnityEngine;

public class SdkManager : MonoBehaviour
{
    private void Awake()
    {
        // SDK has not been initialized yet
        if (!FB.IsInitialized)
        {
            Debug.Log("FB SDK is not initialized");
            
            // Defining the function to be called when SDK Initialization is completed
            FB.Init(OnInitComplete, isUnityShown => { });
        }
        // If SDK has been initialized
        else
        {
            Debug.Log("FB SDK is initialized");
            OnInitComplete();
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnInitComplete()
    {        
                AdsManager.Instance.LoadAds(AdsManager.AdsTypes.REWARD);
        
                RemoteConfigController.Instance.FirebaseToNextScenePermission = true;             
    }

    private void OnHideUnity(bool isGameShown)
    {    
    }
}
