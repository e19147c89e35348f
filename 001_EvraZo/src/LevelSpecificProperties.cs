/*
 * Holds inspector-set table property assets: a default one and a list of all types.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelSpecificProperties : MonoBehaviour
{
	[Space(10)]
	public LevelTablePropertiesScriptable DefaultTableData;
	[Space(10)]
	public List<LevelTablePropertiesScriptable> AllTypes;
	public void OnEnable() { }
	private void Start() { }
}
