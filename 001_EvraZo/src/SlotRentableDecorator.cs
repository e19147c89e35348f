using UnityEngine;

public class SlotRentableDecorator : MonoBehaviour
{
}
