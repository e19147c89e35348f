/*
 * Applies a visual theme by finding the entry in ThemeList whose ThemeIndex matches the requested
 * number, then swapping the top shadow sprite and the floor material.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

public class ThemeManager : MonoBehaviour
{
    private static ThemeManager instance;

    [SerializeField] private Image TopShadowUIImage;
    [SerializeField] private MeshRenderer FloorPlane;

    [Space(10)]    
    
    public List<Theme> ThemeList;

    public static ThemeManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Start() { }

    public void ChangeTheme(int themeNumber)
    {
        // Takes the first matching theme. TableManager passes the level's theme value here when it
        // spawns the first table.
        Theme theme = ThemeList.Find(item => item.ThemeIndex == themeNumber);
        TopShadowUIImage.sprite = theme.TopShadowSprite;
        FloorPlane.material = theme.FloorMaterial;
    }
}
