/*
 * ListenForImpressions takes a string callback but never stores or calls it.
 */
using System;

public class GAIronSourceIntegration
{
	#region Callbacks
	public static void ListenForImpressions (Action<string> callback)
	{
	}
	#endregion
}
