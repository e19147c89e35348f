using UnityEngine;

public class ParticlePlayer : MonoBehaviour
{
    [SerializeField] private ParticleSystem particle;

    public void Play()
    {
        PlayParticle();
    }

    public void Stop()
    {
        StopParticle();
    }

    public void PlayParticle()
    {
        if (particle != null) particle.Play();
    }

    public void PlayParticle(bool setParentNull, bool destroyAfterPlay)
    {
        if (setParentNull) transform.SetParent(null);
        PlayParticle();
        if (destroyAfterPlay) Destroy(gameObject, 2f);
    }

    public void StopParticle()
    {
        if (particle != null) particle.Stop();
    }
}
