using System.Collections.Generic;
using UnityEngine;

public class LevelSpecificProperties : MonoBehaviour
{
	[Space(10)]
	public LevelTablePropertiesScriptable DefaultTableData;
	[Space(10)]
	public List<LevelTablePropertiesScriptable> AllTypes;
	public void OnEnable() { }  // 0x21C3A2C
	private void Start() { }  // 0x21C3A30
}
