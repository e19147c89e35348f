using System.Collections;
using UnityEngine;

public class ReadGoogleSheet : MonoBehaviour
{
	public string API_Key;
	public string SheetID;
	public string SheetName;
	[HideInInspector]
	public string SheetData;
	public void ReadSheet() { }  // 0x21C2F94
	private IEnumerator ObtainSheetData() { return null; }  // 0x21C2FB4
}
