/*
 * Stores itself as the static instance in Awake; in Start it moves the LevelInfoPanel, created on
 * first access, under this menu's canvas, centred and at unit scale.
 */
using DG.Tweening;
using LionStudios.Suite.Analytics;
using UnityEngine;

public class MainMenuUIController : MonoBehaviour
{
    private static MainMenuUIController instance;
    public static MainMenuUIController Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        var canvas = GetComponent<Canvas>();
        LevelInfoPanel.Instance.transform.SetParent(canvas.transform);
        LevelInfoPanel.Instance.transform.localPosition = Vector3.zero;
        LevelInfoPanel.Instance.transform.localScale = Vector3.one;
    }
}
