using UnityEngine;

public class TutorialHandParentCanvas : MonoBehaviour
{
}
