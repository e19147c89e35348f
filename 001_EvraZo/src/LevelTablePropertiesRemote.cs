using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable pair of a target list and a slot initial value list, the same two lists that
/// LevelTablePropertiesScriptable holds.
/// </summary>
[Serializable]
public class LevelTablePropertiesRemote
{
	public List<Target> TargetList;

	[Space(10f)]
	public List<SlotScriptable> SlotInitialValues;
}
