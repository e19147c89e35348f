// The question mark shown over a coin dealt hidden (SpawnManager.QuestionMarkIcon), closed until one is.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildHiddenCoins()
        {
            GameObject icon = Create("QuestionMarkIcon", SpawnManager.Instance.transform);
            icon.SetActive(false);
            QuestionMark questionMark = icon.AddComponent<QuestionMark>();
            SetField(questionMark, "disappearingParticle", Create("DisappearingParticle", icon.transform).AddComponent<ParticlePlayer>());
            SpawnManager.Instance.QuestionMarkIcon = questionMark;
        }
    }
}
