using UnityEngine;

public static class DeviceDetail
{
	public static int ScreenWidth
	{
		get
		{
			return Screen.width;
		}
	}
}
