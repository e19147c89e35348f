/*
 * Chooses, spawns and advances levels stored as Resources prefabs. Awake publishes the singleton,
 * sets which build-type objects are visible, and reads the saved level progress. Start turns that
 * number into an index into LevelResourcePaths and instantiates the prefab. NextLevel and
 * RetryLevel log an analytics event and reload scene 0; NextLevel saves the incremented progress
 * first. Past the end of the list, SetLevelIndex cycles through the levels from
 * RepeatStartingLevel onward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using EvraZo.SaveLoadManager;
public class LevelManager : MonoBehaviour
{

    private static LevelManager instance;
    public static LevelManager Instance
    {
        get
        {
            return instance;
        }
    }
    private string _defaultLevelPath = "Level/Level0";
    public List<string> LevelResourcePaths;
    public Transform EnvironmentPosition;
    GameObject Level;
    [SerializeField]
    public LevelSpecificProperties SpawnedLevel;

    /// <summary>
    /// _levelIndex is a zero-based position in LevelResourcePaths. _levelNumber is the saved
    /// progress; the one-based level played is _levelNumber + 1.
    /// </summary>
    public int _levelIndex;
    public int _levelNumber;

    public int RepeatStartingLevel;
    public int StartingLevel;

    public UnityEvent OnResetScene;
    public Transform LevelEditor;

    [Header("Developmentta buttonlar loglar acik, TestRelease de buttonlar kapali loglar acik, Release de buttonlar kapali loglar kapali")]
    public BuildTypes BuildType;
    public List<GameObject> BuildTypeObjects;
    public void Awake()
    {
        instance = this;
        if (Instance.LevelEditor != null) Instance.LevelEditor.gameObject.SetActive(true);
        ChangeBuildType();
        _levelNumber = new PlayerPrefManagerFacade().LoadLevelProgress();
    }
    public void Start()
    {
        // A saved 0 gives level 1 and index 0.
        SetLevelIndex(_levelNumber + 1);

        LoadLevel();

        if (MoneyManager.Instance == null) return;

    }
    public int ReturnCurrentLevel()
    {
        return _levelNumber;
    }
    public void NextLevel()
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent("level_complete", new Dictionary<string, object>() { { "Level_Number", _levelNumber } });
        // Progress is saved before the scene reload, because a reloaded LevelManager reads it back
        // in Awake.
        ++_levelNumber;
        SetLevelIndex(_levelNumber + 1);
        new PlayerPrefManagerFacade().SaveLevelProgress(_levelNumber);

        LogManager.Instance.DebugLog("Level Number: " + _levelNumber);
        LogManager.Instance.DebugLog("Level Start Count: " + new PlayerPrefManagerFacade().LoadLevelProgress());
        LogManager.Instance.DebugLog("Level Index: " + _levelIndex);
        ResetTheScene();
    }

    public void RetryLevel()
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent("level_fail", new Dictionary<string, object>() { { "Level_Number", _levelNumber } });
        ResetTheScene();
    }
    public void LoadLevelManually(int levelNumber)
    {
        SetLevelIndex(levelNumber + 1);
        LoadLevel();
        // LoadLevel runs before _levelNumber changes, but it only uses _levelIndex, which
        // SetLevelIndex has already set.
        _levelNumber = levelNumber;
        new PlayerPrefManagerFacade().SaveLevelProgress(levelNumber);

    }
    public void LoadLevel()
    {
        // Destroys the previous level so only one spawned level exists when loading within the
        // same scene.
        if(Level != null) Destroy(Level);
        Level = LoadLevelFromResources(_levelIndex);
        Level.transform.SetParent(null);
        // SpawnedLevel becomes null if the prefab has no LevelSpecificProperties component.
        var spawnedLevelProperties = Level.GetComponent<LevelSpecificProperties>();
        SpawnedLevel = spawnedLevelProperties;
        Level.SetActive(true);
    }
    private GameObject LoadLevelFromResources(int levelIndex)
    {
        // Throws if levelIndex is outside LevelResourcePaths. A path with no prefab makes
        // Resources.Load return null, which Instantiate rejects.
        return Instantiate(Resources.Load<GameObject>(LevelResourcePaths[levelIndex]));
    }
    void SetLevelIndex(int levelNumber)
    {
        LogManager.Instance.DebugLog("ss");
        // Levels 1 to Count map directly to index levelNumber - 1.
        if (levelNumber <= LevelResourcePaths.Count) _levelIndex = levelNumber - 1;
        else
        {
            // Cycles through indices RepeatStartingLevel to Count - 1. For example, with Count 10,
            // RepeatStartingLevel 3 and level 12: 3 + (12 - 1 - 3) % 7 = 4. RepeatStartingLevel
            // must be less than Count; if they are equal, this divides by zero.
            int repeatedLevelIndex = RepeatStartingLevel + (levelNumber - 1 - RepeatStartingLevel) % (LevelResourcePaths.Count - RepeatStartingLevel);
            _levelIndex = repeatedLevelIndex;
            LogManager.Instance.DebugLog("Level Repeatted");
        }
    }


    public void ResetTheScene()
    {
        // If this manager lives in scene 0, its Awake and Start run again and load the level from
        // saved progress.
        SceneManager.LoadScene(0);
    }

    public enum LevelLoadingTypes : byte
    {
        SCENE_RESETING,
        SCENE_LOADING
    };
    public enum BuildTypes : byte
    {
        DEVELOPMENT,
        TEST_RELEASE,
        RELEASE
    }
    public void ChangeBuildType()
    {
        for (int i = 0; i < BuildTypeObjects.Count; i++)
        {
            // Objects at positions from the BuildType's numeric value onward are shown.
            // DEVELOPMENT (0) shows all of them; TEST_RELEASE (1) hides element 0 and shows the
            // rest.
            if (i >= (int)Instance.BuildType)
            {
                BuildTypeObjects[i].gameObject.SetActive(true);
            }
            else
            {
                BuildTypeObjects[i].gameObject.SetActive(false);


            }
        }
    }
}
