using UnityEngine;

public class PlayerDataHolder : MonoBehaviour
{
    private static PlayerDataHolder instance;
    public static PlayerDataHolder Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    public int GetTutorialProgress(int tutorialIndex)
    {
        return PlayerPrefs.GetInt("TutorialProgress" + tutorialIndex, 0);
    }
}
