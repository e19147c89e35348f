/*
 * The panel shown just before an interstitial; as its own ad controller it shows the interstitial
 * once the wait is over.
 */
using DG.Tweening;
using UnityEngine;

public class BeforeInterstitialShowPanel : MonoBehaviour
{
    public BeforeInterstitialShowPanel AdvertisementController { get { return this; } }

    public void DirectlyAdActionController(float waitTimer)
    {
        DOVirtual.DelayedCall(waitTimer, () => { gameObject.SetActive(false); AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, "BeforeInterstitial"); });
    }
}
