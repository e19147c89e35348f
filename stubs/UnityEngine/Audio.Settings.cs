// Stand-in for Unity's audio: no sound card. AudioSource and AudioClip are inert data holders that
// keep the values set on them (the clip, whether it plays, the last one-shot clip and its volume).
namespace UnityEngine
{
    public partial class AudioClip : Object { }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        public float lastOneShotVolume { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; lastOneShotVolume = volumeScale; }
    }
}
