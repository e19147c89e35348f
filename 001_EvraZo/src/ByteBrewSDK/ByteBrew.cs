/*
 * Progression and ad type enums, plus serializable records for a log entry with string key-value
 * data and for a purchase result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteBrewSDK
{
    public enum ByteBrewProgressionTypes
	{
		Started,
		Completed,
		Failed
	}

public enum ByteBrewAdTypes
{
	Interstitial, Reward, Banner
}

[Serializable]
public class ByteLog
{
    public string category;
    public Dictionary<string, string> externalData;
}

[Serializable]
public class ByteBrewPurchaseData{
		public bool isValid;
		public bool purchaseProcessed;
		public string message;
		public string itemID;
		public string platform;
		/// <summary>
		/// The timestamp is kept as raw text; nothing here parses it.
		/// </summary>
		public string timestamp;
	}
}
