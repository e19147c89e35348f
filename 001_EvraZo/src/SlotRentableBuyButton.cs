using UnityEngine;

public class SlotRentableBuyButton : MonoBehaviour
{
}
