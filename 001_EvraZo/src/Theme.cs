/*
 * Pairs a theme index with the shadow sprite and floor material that theme uses.
 */
using System;
using UnityEngine;

[Serializable]
public class Theme
{
    public int ThemeIndex;
    public Sprite TopShadowSprite;
    public Material FloorMaterial;
}
