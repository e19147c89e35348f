/*
 * Shared base for both shop pages, holding the Inspector references they have in common. These are
 * the background panel with an alternative Y position and height, a slider, the scroll content,
 * spawn points and price labels for four energy packs and two skip-coupon packs, and arrays
 * grouping the energy and coupon elements. ShopPanel stores its active page typed as this base, so
 * either subclass fits there.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using TMPro;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

public class ShopPanelTypeBase : MonoBehaviour
{
    [Space(10)] 
    public Transform ShopBackgroundPanel;
    public float ShopWithoutEnergyYPosition;
    public float ShopWithoutEnergyHeight;
    
    [Space(10)] 
    public Transform Slider;

    
    [Space(10)] 
    public RectTransform ContentRectTransform;
    
    [Space(10)] 
    public Transform EnergyPack1SpawnTransform;
    public Transform EnergyPack2SpawnTransform;
    public Transform EnergyPack3SpawnTransform;
    public Transform EnergyPack4SpawnTransform;

    public Transform SkipItPack1SpawnTransform;
    public Transform SkipItPack2SpawnTransform;


    [Space(10)] 
    public TextMeshProUGUI EnergyPack1CostText;
    public TextMeshProUGUI EnergyPack2CostText;
    public TextMeshProUGUI EnergyPack3CostText;
    public TextMeshProUGUI EnergyPack4CostText;

    [Space(10)] 
    public TextMeshProUGUI SkipItPack1CostText;
    public TextMeshProUGUI SkipItPack2CostText;
    
    [Space(10)] 
    public Transform[] AllEnergyElements; //Energy, Infinity Energy, Small/Large Energy Pack, 
    
    [Space(10)] 
    public Transform[] AllSkipItsElements; // 3 SkipIt Coupons, 3 SkipIt Purchases


    protected Tween PopUpOpenTween;
    /// <summary>
    /// The page's opening animation: the background panel grows from nothing to its full size. A
    /// subclass may override it; the tween is kept in PopUpOpenTween.
    /// </summary>
    protected virtual void PopUpOpenSequence()
    {
        PopUpOpenTween?.Kill();
        ShopBackgroundPanel.localScale = Vector3.zero;
        PopUpOpenTween = ShopBackgroundPanel.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
    }
}
