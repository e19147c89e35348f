using UnityEngine;

public class TutorialHandParent3D : MonoBehaviour
{
    [SerializeField] private GameObject tutorialHand;

    public void SetActiveTutorialHand(bool value)
    {
        if (tutorialHand != null) tutorialHand.SetActive(value);
    }
}
