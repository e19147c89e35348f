/*
 * Stops the frozen mesh's smoke particle on start and destroys itself when the coin count is zero
 * or less.
 */
using UnityEngine;

public class FrozenCoinOfferMesh : MonoBehaviour
{
    [SerializeField] private Transform FrozenMeshParent;
    [SerializeField] private ParticlePlayer FrozenSmokeParticle;
    public Transform whiteBGImage;

    void Awake()
    {
    }
    private void Start()
    {
        FrozenSmokeParticle.Stop();
    }

    public void SetFrozenCoinCount(int insideCoinCount)
    {
        // Removes only this component; the GameObject stays.
        if (insideCoinCount <= 0) Destroy(this);
    }
}
