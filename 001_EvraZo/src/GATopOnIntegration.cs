/*
 * ListenForImpressions takes a string callback but never stores or calls it.
 */
using System;
using UnityEngine;

public class GATopOnIntegration
{
	#region Callbacks
	public static void ListenForImpressions (Action<string> callback)
	{
	}
	#endregion
}
