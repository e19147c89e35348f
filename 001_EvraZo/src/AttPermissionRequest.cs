using UnityEngine;

public class AttPermissionRequest : MonoBehaviour
{
	private void Start()
	{
	}
}
