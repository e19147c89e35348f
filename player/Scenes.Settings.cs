// The game scene's settings objects: the sound (music and effects sources with their clips) and the
// haptics.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildSettings(GameObject managers)
        {
            GameObject audio = Create("AudioManager", managers.transform);
            AudioManager audioManager = audio.AddComponent<AudioManager>();
            SetField(audioManager, "musicSource", Create("Music", audio.transform).AddComponent<AudioSource>());
            SetField(audioManager, "soundSource", Create("Sound", audio.transform).AddComponent<AudioSource>());
            foreach (string clip in new[] { "BackgroundMusic", "MergeClip", "DealClip", "ShuffleClip", "TransferCompleteClip", "OpenSlotClip", "TargetReachedClip", "CollectMoneyClip", "ClickClip" })
                SetField(audioManager, clip, new AudioClip { name = clip });
            Create("VibrationController", managers.transform).AddComponent<VibrationController>();
        }
    }
}
