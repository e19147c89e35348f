using UnityEngine;
public class SystemInfoController : MonoBehaviour
{
	private void Start() { }
	private void SendSystemInfoEvent() { }
}
