using System.Collections.Generic;
using UnityEngine;

public partial class GameDataContainer
{
    private AllCoinTypeEnum.CoinType selectedCoinType;

    private void CalculateSelectedCoinType(int coinTypeIndex)
    {
        selectedCoinType = (AllCoinTypeEnum.CoinType)coinTypeIndex;
    }

    private bool GoGetEmptySlot()
    {
        return SlotController.Instance.DetectEmptySlotPointsOnSlotOpened().Count > 0;
    }

    private void analyticsLevelStart()
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent("level_start", new Dictionary<string, object>() { { "Level_Number", LevelManager.Instance.ReturnCurrentLevel() } });
    }

    private void analyticsLevelComplete()
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent("level_complete", new Dictionary<string, object>() { { "Level_Number", LevelManager.Instance.ReturnCurrentLevel() } });
    }
}

public class AllCoinTypeEnum
{
    public enum CoinType
    {
    }
}

public class WeldetecApp : MonoBehaviour
{
    private static WeldetecApp instance;
    public static WeldetecApp Instance { get { return instance; } }

    public LevelManager levelController => LevelManager.Instance;
    public MessagingController messagingController = new MessagingController();

    private void Awake()
    {
        instance = this;
    }
}

public class MessagingController
{
    public void SendGlobalMessage(string keyword, string value, Vector3 position)
    {
        Debug.Log("[message] " + keyword + " " + value + " " + position);
    }
}

public enum MessageKeyword
{
    START,
    COMPLETE,
    TARGET
}

public static class MessageKeywordExtensions
{
    public static string NullSafe(this MessageKeyword keyword)
    {
        return keyword.ToString();
    }
}

public class SotokolektorController : MonoBehaviour
{
    private static SotokolektorController instance;
    public static SotokolektorController Instance { get { return instance; } }

    public List<CoinInfo> CoinInfoSettings;

    private void Awake()
    {
        instance = this;
    }
}

public class TargetManager : MonoBehaviour
{
    private static TargetManager instance;
    public static TargetManager Instance { get { return instance; } }

    public Transform StartPoint;

    private void Awake()
    {
        instance = this;
    }
}

public class PointerController : MonoBehaviour
{
    private static PointerController instance;
    public static PointerController Instance { get { return instance; } }

    public Transform Pointer;

    private void Awake()
    {
        instance = this;
    }
}

public class WFormController : MonoBehaviour
{
    private static WFormController instance;
    public static WFormController Instance { get { return instance; } }

    public WForm Wform;

    private void Awake()
    {
        instance = this;
    }
}

public class WForm : MonoBehaviour
{
    public Transform SelectedPortionHeight;
}
