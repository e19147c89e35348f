/*
 * On Start, logs one system_info event through FirebaseManager with the device model, operating
 * system and system memory size.
 */
using System.Collections.Generic;
using UnityEngine;

public class SystemInfoController : MonoBehaviour
{
	private void Start() { SendSystemInfoEvent(); }
	private void SendSystemInfoEvent()
	{
		FirebaseManager.LogEvent(new LionCustomGameEvent("system_info", new Dictionary<string, object>
		{
			{ "device_model", SystemInfo.deviceModel },
			{ "operating_system", SystemInfo.operatingSystem },
			{ "system_memory_size", SystemInfo.systemMemorySize }
		}));
	}
}
