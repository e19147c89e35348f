/*
 * A singleton that persists across scene loads and decides when the loading flow may move to the
 * next scene. In production mode with a network connection, it starts a Firebase remote-config
 * fetch. When offline or outside production mode, it forces the transition at once. The transition
 * only sets the _nextSceneTriggered latch and resets GlobalVariables.WaitingReason to NONE, so
 * both transition methods act at most once. Other components, such as the SDK initialiser, set the
 * permission flags through the properties.
 */
using UnityEngine;

public class RemoteConfigController : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake. Any later copy destroys its own GameObject.
    /// </summary>
    public static RemoteConfigController Instance;

    public RemoteConfig RemoteConfigData;

    public bool IsRemoveConfigActive;
    /// <summary>
    /// A one-way latch: once it is true, neither transition method touches WaitingReason again.
    /// </summary>
    private bool _nextSceneTriggered;

    private bool _firebaseToNextScenePermission;
    private bool _byteBrewToNextScenePermission;
    private bool _forceToTheNextScenePermission;

    public bool FirebaseToNextScenePermission
    {
        get { return _firebaseToNextScenePermission; }
        set { _firebaseToNextScenePermission = value; }
    }

    public bool ByteBrewToNextScenePermission
    {
        get { return _byteBrewToNextScenePermission; }
        set { _byteBrewToNextScenePermission = value; }
    }
   
    void Awake()
    {        
        // The duplicate branch returns before DontDestroyOnLoad, so only the kept instance is
        // marked to survive scene loads.
        if (Instance == null)
        {
            Instance = this;
        }
        else { Destroy(gameObject); return; }

        DontDestroyOnLoad(this.gameObject);        
    }

    void Start()
    {
        // Outside production mode, or with no reachable network, the fetch is skipped and the
        // scene never waits on Firebase.
        if (TagManager.IsProductionMode)
        {    
            if (CheckNetWorkConnectivity())
            {
                GetRemoteConfigValues();
            }
            else
            {          
                ToTheNextSceneForced();
            }
        }  
        else
        {
            ToTheNextSceneForced();
        }               
    }

    private void Update()
    {
        LogSceneStateOnKey();
    }

    public bool CheckNetWorkConnectivity()
    {
        bool isInternetAcces;

        var internetAccesStatus = Application.internetReachability;

        // Either carrier data or local area network counts as connected, so only NotReachable
        // gives false. This checks reachability only; it does not show that a request will
        // succeed.
        isInternetAcces = internetAccesStatus == NetworkReachability.ReachableViaCarrierDataNetwork || internetAccesStatus == NetworkReachability.ReachableViaLocalAreaNetwork;

        return isInternetAcces;
    }
    
    //Get Remote Data called in Start
    public void GetRemoteConfigValues()
    {                  
        // The reason is set to FIRE_BASE before the fetch starts, and one of the transition
        // methods later resets it to NONE.
        GlobalVariables.WaitingReason = SecenePassingWaitingReason.FIRE_BASE;
        FirebaseRemoteController.Instance.StartFetch();                                                       
    }      

    /// <summary>
    /// Unlike ToTheNextScene, this ignores ByteBrewToNextScenePermission and only respects the
    /// latch.
    /// </summary>
    public void ToTheNextSceneForced()
    {     
        if (_nextSceneTriggered)
        {                         
            return;           
        }
        else
        {            
            _nextSceneTriggered = true;
            GlobalVariables.WaitingReason = SecenePassingWaitingReason.NONE;
        }      
    }

    public void ToNextSceneForcedForByteBrew()
    {           
        _forceToTheNextScenePermission = true;

        ToTheNextSceneForced();
    }
   
    //Opens when firebase and BB get the url link
    public void ToTheNextScene()
    {                    
        // While the ByteBrew permission is true, this path only logs and returns, and the forced
        // path must do the transition.
        if (ByteBrewToNextScenePermission)
        {                    
            Debug.Log("ByteBrew url");
            return;
        }
        
        if (_nextSceneTriggered)
        {                                     
            return;            
        }

        _nextSceneTriggered = true;
        GlobalVariables.WaitingReason = SecenePassingWaitingReason.NONE;
    }      
    
    void LogSceneStateOnKey()
    {
        // Pressing O writes the latch and the three permission flags to the error log, so the
        // state can be inspected at runtime.
        if (Input.GetKeyDown(KeyCode.O))
        {
            Debug.LogError(_nextSceneTriggered);

            Debug.LogError(_forceToTheNextScenePermission);

            Debug.LogError(_byteBrewToNextScenePermission);

            Debug.LogError(_firebaseToNextScenePermission);
        }
    }
}
