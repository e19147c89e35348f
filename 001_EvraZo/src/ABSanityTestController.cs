/*
 * Keeps an A/B variant chosen at runtime in PlayerPrefs and, on the next start, writes its enum
 * name over the remote config's ABName.
 */
using UnityEngine;

public class ABSanityTestController : MonoBehaviour
{
	private string variantChangedKey = "ABVariantChanged";
	private string variantTypeKey = "ABVariantType";
	private void Start()
	{
		if (PlayerPrefs.GetInt(variantChangedKey, 0) == 1)
			FirebaseRemoteController.Instance.remoteConfigData.ABName = ((ABTestTypes)PlayerPrefs.GetInt(variantTypeKey)).ToString();
	}
	public void ChangeABType(int value)
	{
		PlayerPrefs.SetInt(variantChangedKey, 1);
		PlayerPrefs.SetInt(variantTypeKey, value);
	}
}
