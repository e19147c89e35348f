/*
 * On start, shows the iOS tracking permission prompt only while the user has not yet decided.
 */
using Unity.Advertisement.IosSupport;
using UnityEngine;

public class AttPermissionRequest : MonoBehaviour
{
	private void Start()
	{
		if (ATTrackingStatusBinding.GetAuthorizationTrackingStatus() == ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED)
			ATTrackingStatusBinding.RequestAuthorizationTracking();
	}
}
