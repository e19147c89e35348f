using UnityEngine;

public class ABSanityTestController : MonoBehaviour
{
	private string variantChangedKey;
	private string variantTypeKey;
	private void Start() { }  // 0x21C3B10
	public void ChangeABType(int value) { }  // 0x21C3B54
}
