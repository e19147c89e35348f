using UnityEngine;

public class Manager : MonoBehaviour
{
    private static Manager instance;
    public static Manager Instance { get { return instance; } }

    public GameManagerRules gameManager;
    public BaseGameRules baseGame;

    private void Awake()
    {
        instance = this;
    }

    [System.Serializable]
    public class GameManagerRules
    {
        public bool AllowForSlotSaveOnDisable = true;

        public bool GetAllowForSlotSaveOnDisable()
        {
            return AllowForSlotSaveOnDisable;
        }
    }

    [System.Serializable]
    public class BaseGameRules
    {
        public bool GetCalculateChance(float chance, int outOf)
        {
            return Random.Range(0, outOf) < chance;
        }
    }
}
